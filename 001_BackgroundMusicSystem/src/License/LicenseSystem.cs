/*
 * Reads the license stored in the registry through CryptoLicensing and turns it into values the
 * rest of the program reads: zone count and range, feature flags, product name and expiry. Each
 * query builds its own CryptoLicense with GetLicenseObject and calls Load itself, so the methods
 * share no license object and can be called in any order. CheckLicenseKey and IsLicenseValid also
 * copy feature flags, zone count and expiry into the public static fields, which hold their
 * initial values until one of them runs. When the stored license is not valid, CheckLicenseKey
 * falls back to a license dialog through ValidateLicenseEval.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using LogicNP.CryptoLicensing;
using NLog;

namespace BackgroundMusicSystem.License
{
    sealed class LicenseSystem
    {
        static readonly Logger Logger = LogManager.GetLogger("Licensing");

        /// <summary>
        /// Set to default(DateTime) when the license has no expiry date, so readers must treat that
        /// value as "no expiry".
        /// </summary>
        public static DateTime dateLicenceExpires;

        /// <summary>
        /// Starts at 1 and is overwritten by CheckLicenseKey, IsLicenseValid and the private
        /// GetLicensedZoneCount overload.
        /// </summary>
        public static int LicensedZoneCount = 1;

        /// <summary>
        /// Set from license features 1 and 2 only when the license has features; otherwise both
        /// keep whatever they held before, false at start.
        /// </summary>
        public static bool bNonMusicEnabled = false;
        public static bool licensed_OverridePlayer = false;

        /// <summary>
        /// Passed to every CryptoLicense created here as the key used to validate the stored
        /// license.
        /// </summary>
        const string ValidationKey = "<LICENSE_VALIDATION_KEY>";
        const string DemoKey = "<DEMO_LICENSE_KEY>";

        public static string GetDemoLicenseKey()
        {
            return DemoKey;
        }
        
        /// <summary>
        /// Each call returns a new object bound to the registry; nothing is read until the caller
        /// calls Load.
        /// </summary>
        public static CryptoLicense GetLicenseObject()
        {
            return new CryptoLicense(LicenseStorageMode.ToRegistry, ValidationKey);
        }
        
        /// <summary>
        /// Never prompts the user; the static fields are refreshed from any license that loads,
        /// even when its status is not Valid, and only then is the status reported.
        /// </summary>
        public static bool IsLicenseValid()
        {
            var license = GetLicenseObject();
            if (!license.Load())
                return false;
            if (license.HasFeatures)
            {
                bNonMusicEnabled = license.IsFeaturePresentEx(1);
                licensed_OverridePlayer = license.IsFeaturePresentEx(2);
            }
            LicensedZoneCount = GetLicensedZoneCount(license);
            dateLicenceExpires = license.HasDateExpires ? license.DateExpires : new DateTime();
            return license.Status == LicenseStatus.Valid;
        }

        public static bool CheckLicenseKey()
        {
            var license = GetLicenseObject();
            var isLoaded = license.Load();
            if (!isLoaded)
            {
                Logger.Info("No license found");
            }
            // The reasons for failure are logged, then the license dialog is shown; false here
            // means the user cancelled or the entered license still did not validate.
            if (license.Status != LicenseStatus.Valid)
            {
                Logger.Info("License evaluation failed: {0}", GetAllStatusExceptionsAsString(license));
                if (!ValidateLicenseEval())
                    return false;
                license.Load();//if evaluation is accepted there should be no errors now
            }
            if (license.HasFeatures)
            {
                bNonMusicEnabled = license.IsFeaturePresentEx(1);
                licensed_OverridePlayer = license.IsFeaturePresentEx(2);
            }
            //get maximum allowed zones by license settings
            LicensedZoneCount = GetLicensedZoneCount(license);
            dateLicenceExpires = license.HasDateExpires ? license.DateExpires : new DateTime();
            // Reached both for a license that was valid at once and for one accepted through the
            // dialog.
            return true;
        }

        /// <summary>
        /// True only for a loaded, non-evaluation license whose user data, parsed with "#" as
        /// separator, has a Subscription entry that Convert.ToBoolean reads as true; "True" gives
        /// true, while a value it cannot convert throws, is caught and yields false.
        /// </summary>
        public static bool IsSubscriptionLicense()
        {
            var license = GetLicenseObject();
            if (!license.Load())
                return false;
            if (license.IsEvaluationLicense())
            {
                Logger.Info("This is an evaluation license");
                return false;
            }
            var userData = new Hashtable();
            if (license.HasUserData)
                userData = license.ParseUserData("#");
            else
                return false;
            if (userData == null) return false;
            Logger.Info("Checking for subscription data");
            try
            {
                if (userData.ContainsKey("Subscription"))
                {
                    Logger.Info("Subscription data found ({0})", userData["Subscription"]);
                    return Convert.ToBoolean(userData["Subscription"]);
                }
            }
            catch (Exception)
            {
                //invalid key ignonre
            }
            return false;
        }

        /// <summary>
        /// Walks every LicenseStatus value and joins those for which the license reports an
        /// exception, one "Status: message" per line; an empty string means no status carried an
        /// exception.
        /// </summary>
        static string GetAllStatusExceptionsAsString(CryptoLicense license)
        {
            var allStatus = (LicenseStatus[])Enum.GetValues(typeof(LicenseStatus));
            var sb = new StringBuilder();
            foreach (var licenseStatus in allStatus)
            {
                //get the exception of the status
                var exception = license.GetStatusException(licenseStatus);
                if (exception != null)
                {
                    if (sb.Length > 0) sb.AppendLine();
                    sb.Append(licenseStatus.ToString());
                    sb.Append(": ");
                    sb.Append(exception.Message);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Get the licensed user if the license is loaded
        /// </summary>
        public static string GetLicenseeName()
        {
            var license = GetLicenseObject();
            if (!license.Load())
                return string.Empty;
            if (license.IsEvaluationLicense())
                return $"Evaluation license, {license.RemainingUsageDays} of {license.MaxUsageDays} days remaining";

            var userData = new Hashtable();
            var sUserName = "Not defined";
            if (license.HasUserData)
                userData = license.ParseUserData("#");
            if (userData != null && userData.ContainsKey("User"))
                sUserName = userData["User"].ToString();
            return license.HasDateExpires ? $"licensed to {sUserName} until {license.DateExpires}" : $"licensed to {sUserName}";
        }

        /// <summary>
        /// The trial name is returned both when nothing loads and when the loaded license is not
        /// Valid; for a valid license feature 3 picks enterprise over standard.
        /// </summary>
        public static string Get_Product_Name()
        {
            var license = GetLicenseObject();
            if (!license.Load())
                return "Background Music System 8.0 - TRIAL VERSION";
            if (license.Status == LicenseStatus.Valid)
            {
                return !license.IsFeaturePresentEx(3, false) ? "Background Music System - STANDARD EDITION" : "Background Music System - ENTERPRISE EDITION";
            }
            return "Background Music System 8.0 - TRIAL VERSION";
        }

        /// <summary>
        /// Return of makimum allowed zones by license
        /// </summary>
        public static int GetLicensedZoneCount()
        {
            // When no license loads, 1 is returned and LicensedZoneCount is left untouched;
            // otherwise the overload below also stores its result in that field.
            var license = GetLicenseObject();
            if (license.Load())
                return GetLicensedZoneCount(license);
            return 1; //if no license is given
        }

        /// <summary>
        /// Return of makimum allowed zones by license
        /// </summary>
        static int GetLicensedZoneCount(CryptoLicense license)
        {
            // Missing keys count as 0, so neither Start_Zone nor End_Zone gives 0 - 0 + 1 = 1;
            // Start_Zone 3 and End_Zone 10 give 10 - 3 + 1 = 8. A non-numeric value makes
            // Convert.ToInt32 throw to the caller.
            if (!license.HasUserData) return 1;
            var userData = license.ParseUserData("#");
            if (userData == null) return 1;
            var startZone = 0;
            var endZone = 0;
            if (userData.ContainsKey("Start_Zone"))
                startZone = Convert.ToInt32(userData["Start_Zone"]);
            if (userData.ContainsKey("End_Zone"))
                endZone = Convert.ToInt32(userData["End_Zone"]);
            LicensedZoneCount = endZone - startZone + 1;
            return LicensedZoneCount;
        }

        /// <summary>
        /// Every path that finds no Start_Zone returns 1 as the first zone.
        /// </summary>
        public static int Get_Start_Zone()
        {
            var license = GetLicenseObject();
            if (!license.Load())
                return 1;
            if (!license.HasUserData) return 1;
            var userData = license.ParseUserData("#");
            if (userData == null) return 1;
            if (!userData.ContainsKey("Start_Zone")) return 1;
            return Convert.ToInt16(userData["Start_Zone"]);
        }

        /// <summary>
        /// Without a usable End_Zone the result falls back to GetLicensedZoneCount(), which loads
        /// the license once more; with no user data that gives 1, matching Get_Start_Zone's default
        /// of 1.
        /// </summary>
        public static int Get_End_Zone()
        {
            var license = GetLicenseObject();
            if (!license.Load())
                return GetLicensedZoneCount();
            if (!license.HasUserData)
                return GetLicensedZoneCount();
            var userData = license.ParseUserData("#");
            if (userData == null) return GetLicensedZoneCount();
            if (!userData.ContainsKey("End_Zone")) return GetLicensedZoneCount();
            return Convert.ToInt32(userData["End_Zone"]);
        }

        /// <summary>
        /// Both flags need a loaded license with Valid status; Get_Failover_Flag reads the same
        /// feature 3 that Get_Product_Name uses for the enterprise edition.
        /// </summary>
        public static bool Get_HotSpareFlag()
        {
            var license = GetLicenseObject();
            if (!license.Load())
                return false;
            return license.Status == LicenseStatus.Valid && license.IsFeaturePresentEx(4, false);
        }

        public static bool Get_Failover_Flag()
        {
            var license = GetLicenseObject();
            if (!license.Load())
                return false;
            return license.Status == LicenseStatus.Valid && license.IsFeaturePresentEx(3, false);
        }
        
        /// <summary>
        /// Shows DialogLicense modally; only an OK result leads to a fresh IsLicenseValid check,
        /// which also refreshes the static fields, and the form is disposed once the dialog
        /// returns.
        /// </summary>
        static bool ValidateLicenseEval()
        {
            using (var licenseForm = new DialogLicense())
            {
                if (licenseForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
                return IsLicenseValid();
            }
        }
    }
}
