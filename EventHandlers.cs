namespace IxlaDex
{  
  //  Fires whenever a zip archive encounters a missing volume.
    public delegate void MissingVolumeHandler(object sender, MissingVolumeEventArgs e);


   // Fires when a password-protected entry has been encountered in a zip archive.
    public delegate void PasswordRequiredHandler(object sender, PasswordRequiredEventArgs e);



   


   
    //  Fires whenever extraction progress changes

    public delegate void ExtractionProgressHandler(object sender, ExtractionProgressEventArgs e);

    
   // Fires when new data is available for custom hashing or scanning.

    public delegate void DataAvailableHandler(object sender, DataAvailableEventArgs e);

    // Fires when a new zip segment begins reading.

    public delegate void NewVolumeHandler(object sender, NewVolumeEventArgs e);



      // Fires when a new file begins processing.
   
    public delegate void NewFileHandler(object sender, NewFileEventArgs e);
  
}
