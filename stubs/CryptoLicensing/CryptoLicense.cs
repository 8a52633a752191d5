// Stand-in for the CryptoLicensing library's licence object (LogicNP.CryptoLicensing.CryptoLicense).
// The program's licence check stays in force: this stand-in keeps no licence store, so Load never
// finds a licence, no key ever validates, no feature or user data is reported and the status is
// never Valid, whatever licence code is set. Nothing here can be set to make it pass.
using System;
using System.Collections;

namespace LogicNP.CryptoLicensing
{
    /// <summary>Where a licence is kept between runs.</summary>
    public enum LicenseStorageMode
    {
        None,
        ToRegistry
    }

    /// <summary>Why a licence is not valid; Valid when no flag is set.</summary>
    [Flags]
    public enum LicenseStatus
    {
        Valid = 0,
        NotLoaded = 1,
        SignatureInvalid = 2
    }

    public class CryptoLicense
    {
        private readonly LicenseStorageMode _storageMode;
        private readonly string _validationKey;
        private LicenseStatus _status = LicenseStatus.NotLoaded;
        private string _licenseCode;

        public CryptoLicense(LicenseStorageMode storageMode, string validationKey)
        {
            _storageMode = storageMode;
            _validationKey = validationKey;
        }

        /// <summary>
        /// Reads the licence from its storage. No storage holds a licence here, so this always
        /// fails and leaves the status not loaded.
        /// </summary>
        public bool Load()
        {
            _status = LicenseStatus.NotLoaded;
            return false;
        }

        public LicenseStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// The licence code (the key the user typed in). Setting it validates it against the
        /// validation key; no code validates here, so the status becomes SignatureInvalid.
        /// </summary>
        public string LicenseCode
        {
            get { return _licenseCode; }
            set
            {
                _licenseCode = value;
                _status = string.IsNullOrEmpty(value) ? LicenseStatus.NotLoaded : LicenseStatus.SignatureInvalid;
            }
        }

        /// <summary>Stores a valid licence in the storage; nothing is valid, so nothing is stored.</summary>
        public bool Save()
        {
            return false;
        }

        /// <summary>The exception that describes one status flag, or null when that flag is not set.</summary>
        public Exception GetStatusException(LicenseStatus status)
        {
            if (status == LicenseStatus.Valid || (_status & status) != status)
                return null;
            switch (status)
            {
                case LicenseStatus.NotLoaded:
                    return new InvalidOperationException("No licence is stored (" + _storageMode + ").");
                default:
                    return new InvalidOperationException("The licence code does not match the validation key.");
            }
        }

        public bool HasFeatures
        {
            get { return false; }
        }

        public bool IsFeaturePresentEx(int featureNumber)
        {
            return IsFeaturePresentEx(featureNumber, false);
        }

        public bool IsFeaturePresentEx(int featureNumber, bool valueIfNoFeatures)
        {
            // No licence is ever valid, so no feature is ever present.
            return false;
        }

        public bool HasDateExpires
        {
            get { return false; }
        }

        public DateTime DateExpires
        {
            get { return DateTime.MinValue; }
        }

        public bool HasUserData
        {
            get { return false; }
        }

        /// <summary>Splits the licence's user data ("key=value" pairs joined by the separator); there is none.</summary>
        public Hashtable ParseUserData(string separator)
        {
            return new Hashtable();
        }

        public bool IsEvaluationLicense()
        {
            return false;
        }

        public int MaxUsageDays
        {
            get { return 0; }
        }

        public int RemainingUsageDays
        {
            get { return 0; }
        }
    }
}
