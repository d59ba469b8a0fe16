using System;

namespace D
{
    /// <summary>
    /// The railing code's service for the catalogue profiles its parts are made of (taken from the container): the
    /// profile repository (023's IRecordRepository) the profiles of parts and settings are looked up in.
    /// </summary>
    public class DisplaySettings
    {
        public DisplaySettings(Profiles.IRecordRepository repository)
        {
            Repository = repository;
        }

        public Profiles.IRecordRepository Repository { get; }
    }
}
