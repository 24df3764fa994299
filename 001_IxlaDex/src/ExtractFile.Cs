namespace IxlaDex
{
    public delegate void DataAvailableHandler(object sender, DataAvailableEventArgs e);
    public delegate void ExtractionProgressHandler(object sender, ExtractionProgressEventArgs e);    
    public delegate void MissingVolumeHandler(object sender, MissingVolumeEventArgs e);
    public delegate void NewFileHandler(object sender, NewFileEventArgs e);
    public delegate void NewVolumeHandler(object sender, NewVolumeEventArgs e);
    public delegate void PasswordRequiredHandler(object sender, PasswordRequiredEventArgs e);

    enum Log_Status
    {
        SystemInformation = 0,
        CustomerOperation = 1,
        FailCustomerOperation = 3,
        FailSystemInformation = 4
    }
}
