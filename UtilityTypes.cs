/*
 * Declares enums shared across the namespace for log categories, wizard pages, map tabs, server
 * error codes, map and SD card states, and message kinds.
 */
namespace IxlaDex
{
    enum Log_Status
    {
        Info,
        Fail,
        Debug,
        /// <summary>
        /// Info and SystemInformation both equal 0, and Fail and CustomerOperation both equal 1, so
        /// a stored value cannot tell those pairs apart.
        /// </summary>
        SystemInformation = 0,
        CustomerOperation = 1,
        FailCustomerOperation = 3,
        FailSystemInformation = 4
    }


    enum Page
    {
        WELCOME_PAGE,
        FLASHPAGE,
        MAPSTATUS_PAGE,
        SCRATCH_CARD_PAGE,
        FINISH_PAGE, 
        ACTIVATION_PAGE,
        MODEL_MAP_PAGE,
        MYMAP_PAGE,
        FAILED_PAGE,
        UNZIP_PAGE
    };



    enum MapTab
    {
        FREE,
        PURCHASE
    };

  


    enum PSERROR
    {
        /// <summary>
        /// Success is zero and every failure code is negative.
        /// </summary>
        ok = 0,
        params_error = -1,
        quota_error = -2,
        db_no_transaction = -3,
        car_id_not_found = -4,
        sc_incorrect = -5,
        sc_used = -6,
        db_error = -10,
        db_exception = -11,
        db_login_fail = -12,
        map_code_not_found = -13,
        sc_wrong_type = -14,
        out_warranty = -27,
        userid_error = -51,
        password_error = -52,
        ext_card_not_found = -205,
        ext_card_is_used = -206
    };

 

    enum MAP_STATUS { EMPTY, MAP_IS_UPDATE, MAP_OUT_DATE, KEY_EXPIRED };


    enum SD_STATUS { EMPTY, HAS_TAG, HAS_DEVICE_INFO, NO_SPACE };

    enum MsgType { WARNING, ERROR, NOTIFY };
}
