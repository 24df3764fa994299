/*
 * Loads a device profile as JSON and spreads it across the static fields of Device_Info. The JSON
 * comes from a server through Web.QueryDeviceInfo, or from the embedded sample when the server
 * string is empty. Load resets the model, warranty and price holders and empties the three map
 * lists, then passes the text to parse. parse reads model_rule, warranty and price into their
 * holder objects and turns each entry of downloadable_maps, need_buy_maps and model_separated_maps
 * into a Map, which it appends to FreeMapList, NeedBuyMapList or ModelSeparatedMapList. Each of
 * these six sections has its own try block, so a bad section shows a message box and parsing moves
 * on to the next one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace IxlaDex
{
    /// <summary>
    /// One map entry from any of the three JSON map arrays; any key the entry lacks leaves its
    /// field null or 0.
    /// </summary>
    internal class Map
    {
        public string model = null;
        public string map_name = null;
        public string map_version = null;
        public string map_server = null;
        /// <summary>
        /// Filled from the entry's download_url key.
        /// </summary>
        public string map_file = null;
        public string purchase_date = null;
        public string order_no = null;
        /// <summary>
        /// Set from price.nt, but only for need_buy_maps and model_separated_maps entries, so Maps
        /// in FreeMapList keep 0 here.
        /// </summary>
        public int price = 0;
        public string other_price = null;
        /// <summary>
        /// Stored as text even though the JSON holds a number; for example, 191365092 becomes
        /// "191365092". Only model_separated_maps entries set it.
        /// </summary>
        public string file_size = null;
    }

    /// <summary>
    /// Static holder for the most recently loaded device profile. It is shared by the whole program
    /// and starts empty on each Load.
    /// </summary>
    internal class Device_Info
    {
        //test json
        static string test_json = "{\"model_rule\":{\"allow_nokey\":0,\"warranty_by_fud\":1,\"model_name\":\"F150-EU\",\"removable\":0,\"buy_online_from_device\":0,\"warranty\":36,\"model_id\":243,\"separated_map_download\":1,\"keep_history\":0},\"price\":{\"nt\":0,\"other_price\":\"\"},\"warranty\":{\"period\":\"2021-07-20 ~ 2024-07-20\",\"expired\":0},\"model_separated_maps\":[{\"price\":{\"nt\":0,\"other_price\":\"\"},\"map_name\":\"Austria| Switzerland\",\"download_url\":\"http://maptool.example/update//AustriaSwitzerland_NT_NAVTEQ.011140_200221.zip\",\"model\":\"AustriaSwitzerland_NT\",\"map_version\":\"2019Q4\",\"file_size\":191365092},{\"price\":{\"nt\":0,\"other_price\":\"\"},\"map_name\":\"Belgium| Netherlands| Luxembourg\",\"download_url\":\"http://maptool.example/update//BeNeLux_NT_NAVTEQ.011140_200221.zip\",\"model\":\"BeNeLux_NT\",\"map_version\":\"2019Q4\",\"file_size\":235177476},{\"price\":{\"nt\":0,\"other_price\":\"\"},\"map_name\":\"Czech\",\"download_url\":\"http://maptool.example/update//Czech_NT_NAVTEQ.011140_200221.zip\",\"model\":\"Czech_NT\",\"map_version\":\"2019Q4\",\"file_size\":106668416}]} ";

        /// <summary>
        /// Filled by parse from model_rule. Each bool is true only when its JSON value is exactly
        /// 1, so 0 and 2 both give false.
        /// </summary>
        public class T_model_info
        {
            public string Model_Name = "";
            public bool Allow_No_Key;
            public bool Warranty_By_FUD;
            public bool Removable;
            public int Warranty_Month;
            public bool Separated_Map_Download;
            public bool Keep_History;
            public string Download_Url = "";
        }
        /// <summary>
        /// Load swaps in a new instance, so a reference copied before Load keeps the earlier
        /// profile's values. Warranty and Price behave the same way.
        /// </summary>
        public static T_model_info Model_Info = new T_model_info();

        public class T_warranty
        {
            public bool Expired;
            public string Period = "";
        }
        public static T_warranty Warranty = new T_warranty();

        public class T_price
        {
            public int NT;
            public string Other_Price = "";

        }
        public static T_price Price = new T_price();

        /// <summary>
        /// The three lists hold Map objects. Load creates each one on its first call and clears it
        /// in place on later calls, so a reference held elsewhere still points to the same list,
        /// but that list loses its old contents.
        /// </summary>
        public static ArrayList FreeMapList = null;

        public static ArrayList NeedBuyMapList = null;

        public static ArrayList ModelSeparatedMapList = null;

        /// <summary>
        /// An empty server string sends Load down the embedded-sample branch, where model and uuid
        /// are not used.
        /// </summary>
        public static void Test()
        {
            Load("", "", "");
        }

        /// <summary>
        /// Returns true when this call's profile names a model.
        /// </summary>
        public static bool Load(string server, string model, string uuid)
        {
            // These fresh objects start with empty strings, false and 0, so a key the new JSON
            // lacks cannot carry over a value from the last profile.
            Model_Info = new T_model_info();
            Warranty = new T_warranty();
            Price = new T_price();

            // Created only when still null, then emptied on every call.
            if (FreeMapList == null)
                FreeMapList = new ArrayList();
            FreeMapList.Clear();

            if (NeedBuyMapList == null)
                NeedBuyMapList = new ArrayList();
            NeedBuyMapList.Clear();

            if (ModelSeparatedMapList == null)
                ModelSeparatedMapList = new ArrayList();
            ModelSeparatedMapList.Clear();

            //test
            if(server.Length == 0)
            {
                // With the sample, Model_Name becomes "F150-EU" and Warranty_Month becomes 36.
                // ModelSeparatedMapList gets three Maps, and the other two lists stay empty
                // because their keys are absent.
                parse(test_json);
            }
            else
            {
                Web web = new Web();
                // Starts at 0 and is passed by ref, so whatever QueryDeviceInfo leaves in it
                // decides whether parsing happens.
                int code = 0;
                string json = web.QueryDeviceInfo(server, model, uuid, ref code);
                // A negative code skips parsing entirely, so the profile stays empty.
                if (code >= 0)
                {
                    // parse does not catch errors from JObject.Parse, so text that is not a JSON
                    // object throws out of Load to its caller.
                    parse(json);
                }
            }

            // A key that is absent, or a failed fetch, leaves its field empty, so a name from a
            // previous Load never makes this true.
            return(Model_Info.Model_Name.Length > 0);
        }
        /// <summary>
        /// Fills the static holders and lists from the JSON text, one section at a time. A section
        /// that fails leaves only the fields it reached before the failure.
        /// </summary>
        static bool parse(string data)
        {
            bool result = true;

            JObject o = JObject.Parse(data);

            JToken model_rule;
            JToken jt;
            try
            {         
                // If model_rule is absent, the indexer returns null and the next line throws. The
                // catch below handles it, so every model_rule field keeps its default.
                model_rule = o["model_rule"];

                jt = model_rule["allow_nokey"];
                // The (int) cast throws when the value cannot become an integer, which ends the
                // rest of this section.
                if (jt != null)
                    Model_Info.Allow_No_Key = ((int)jt == 1);

                jt = model_rule["warranty_by_fud"];
                if (jt != null)
                    Model_Info.Warranty_By_FUD = ((int)jt == 1);

                jt = model_rule["model_name"];
                if (jt != null)
                    Model_Info.Model_Name = (string)jt;
                
                // The sample has no download_url key, so Download_Url stays "" for it.
                jt = model_rule["download_url"];
                if (jt != null)
                    Model_Info.Download_Url = (string)jt;

                jt = model_rule["removable"];
                if (jt != null)
                    Model_Info.Removable = ((int)jt == 1);

                jt = model_rule["warranty"];
                if (jt != null)
                    Model_Info.Warranty_Month = (int)jt;

                jt = model_rule["separated_map_download"];
                if (jt != null)
                    Model_Info.Separated_Map_Download = ((int)jt == 1);

                jt = model_rule["keep_history"];
                if (jt != null)
                    Model_Info.Keep_History = ((int)jt == 1);
            }
            catch (Exception ex)
            {
                // The modal box blocks until the user dismisses it, and then parsing continues
                // with warranty.
                MessageBox.Show("parse_json@model_rule, " + ex.ToString());
            }

            JToken warranty;
            try
            {
                // Same pattern as model_rule: a missing warranty object throws on the next line
                // and leaves Period and Expired at their defaults.
                warranty = o["warranty"];

                jt = warranty["period"];
                if(jt != null)
                    Warranty.Period = (string)jt;

                jt = warranty["expired"];
                if (jt != null)
                    Warranty.Expired = ((int)jt == 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("parse_json@warranty, " + ex.ToString());
            }
        
            JToken price;
            try
            {
                // A missing price object leaves NT at 0 and Other_Price at "".
                price = o["price"];

                jt = price["nt"];
                if (jt != null)
                    Price.NT = (int)jt;

                jt = price["other_price"];
                if (jt != null)
                    Price.Other_Price = (string)jt;
            }
            catch (Exception ex)
            {
                MessageBox.Show("parse_json@price, " + ex.ToString());
            }


            // This lookup sits outside the try block. A missing array gives null, and the section
            // is then skipped without any message.
            JToken dm = o["downloadable_maps"];
            try
            {
                if (dm != null)
                {
                    // Each element must be a JSON object. Any other element makes the cast on the
                    // next line throw, which stops the whole list, but Maps already added stay in
                    // it.
                    foreach (JToken da in dm)
                    {
                        JObject o1 = (JObject)da;
                        Map m = new Map();
                        // Keys are compared case-sensitively. Keys not listed here are ignored,
                        // and a listed key that is absent leaves its Map field null.
                        foreach (KeyValuePair<string, JToken> de in o1)
                        {
                            if (de.Key.Equals("model"))
                            {
                                m.model = (string)de.Value;
                            }

                            if (de.Key.Equals("map_name"))
                            {
                                m.map_name = (string)de.Value;
                            }

                            if (de.Key.Equals("download_url"))
                            {
                                m.map_file = (string)de.Value;
                            }

                            if (de.Key.Equals("map_version"))
                            {
                                // The version string is not stored as read; it goes through
                                // Utility.Navteq2Here first.
                                m.map_version = Utility.Navteq2Here((string)de.Value);
                            }

                            if (de.Key.Equals("purchase_date"))
                            {
                                m.purchase_date = (string)de.Value;
                            }

                            if (de.Key.Equals("order_no"))
                            {
                                m.order_no = (string)de.Value;
                            }

                            if (de.Key.Equals("map_server"))
                            {
                                m.map_server = (string)de.Value;
                            }

                            if (de.Key.Equals("order_no"))
                            {
                                m.order_no = (string)de.Value;
                            }
                        }

                        // These entries never read price or file_size, so those fields keep 0 and
                        // null.
                        FreeMapList.Add(m);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("parse_json@downloadable_maps, " + ex.ToString());
            }

            try
            {
                // Reuses dm. A missing need_buy_maps key gives null and leaves NeedBuyMapList
                // empty.
                dm = o["need_buy_maps"];
                if (dm != null)
                {
                    foreach (JToken da in dm)
                    {
                        JObject o1 = (JObject)da;
                        Map m = new Map();
                        foreach (KeyValuePair<string, JToken> de in o1)
                        {
                            if (de.Key.Equals("model"))
                            {
                                m.model = (string)de.Value;
                            }

                            if (de.Key.Equals("map_name"))
                            {
                                m.map_name = (string)de.Value;
                            }

                            if (de.Key.Equals("download_url"))
                            {
                                m.map_file = (string)de.Value;
                            }

                            if (de.Key.Equals("map_version"))
                            {
                                m.map_version = Utility.Navteq2Here((string)de.Value);
                            }

                            if (de.Key.Equals("purchase_date"))
                            {
                                m.purchase_date = (string)de.Value;
                            }

                            if (de.Key.Equals("order_no"))
                            {
                                m.order_no = (string)de.Value;
                            }

                            if (de.Key.Equals("map_server"))
                            {
                                m.map_server = (string)de.Value;
                            }

                            // The value must be a JSON object; any other value makes the cast
                            // throw and ends this list. For example, {"nt":0,"other_price":""}
                            // gives price 0 and other_price "".
                            if (de.Key.Equals("price"))
                            {
                                JObject o2 = (JObject)de.Value;
                                JToken jt2 = o2["nt"];
                                if(jt2 != null)
                                    m.price = (int) jt2;

                                jt2 = o2["other_price"];
                                if (jt2 != null)
                                    m.other_price = (string)jt2;
                            }

                            if (de.Key.Equals("order_no"))
                            {
                                m.order_no = (string)de.Value;
                            }
                        }

                        // Only entries parsed without error reach this line, so the list keeps the
                        // JSON order up to the first failure.
                        NeedBuyMapList.Add(m);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("parse_json@need_buy_maps, " + ex.ToString());
            }

            try
            {
                // In the sample every entry here has model, map_name, download_url, file_size,
                // map_version and price, so purchase_date, order_no and map_server stay null.
                dm = o["model_separated_maps"];
                if (dm != null)
                {
                    foreach (JToken da in dm)
                    {
                        JObject o1 = (JObject)da;
                        Map m = new Map();
                        foreach (KeyValuePair<string, JToken> de in o1)
                        {
                            if (de.Key.Equals("model"))
                            {
                                m.model = (string)de.Value;
                            }

                            if (de.Key.Equals("map_name"))
                            {
                                m.map_name = (string)de.Value;
                            }

                            if (de.Key.Equals("download_url"))
                            {
                                m.map_file = (string)de.Value;
                            }

                            // The (string) cast turns a numeric JSON value into its decimal text
                            // rather than throwing.
                            if (de.Key.Equals("file_size"))
                            {
                                m.file_size = (string)de.Value;
                            }

                            if (de.Key.Equals("map_version"))
                            {
                                m.map_version = Utility.Navteq2Here((string)de.Value);
                            }

                            if (de.Key.Equals("purchase_date"))
                            {
                                m.purchase_date = (string)de.Value;
                            }

                            if (de.Key.Equals("order_no"))
                            {
                                m.order_no = (string)de.Value;
                            }

                            if (de.Key.Equals("map_server"))
                            {
                                m.map_server = (string)de.Value;
                            }

                            // Handled the same way as in need_buy_maps.
                            if (de.Key.Equals("price"))
                            {
                                JObject o2 = (JObject)de.Value;
                                JToken jt2 = o2["nt"];
                                if (jt2 != null)
                                    m.price = (int)jt2;

                                jt2 = o2["other_price"];
                                if (jt2 != null)
                                    m.other_price = (string)jt2;
                            }

                            if (de.Key.Equals("order_no"))
                            {
                                m.order_no = (string)de.Value;
                            }
                        }

                        // Appended after the entry's keys are processed, so a Map that hits an
                        // exception partway through is never added.
                        ModelSeparatedMapList.Add(m);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("parse_json@model_separated_maps, " + ex.ToString());
            }

           


            return result;
        }
    }
}
