/*
 * Builds, once per process, a fixed table of product entries and gives it to the license base
 * attribute, which compares a component against the products it may be licensed with. The static
 * constructor reads a version literal and takes its major and minor parts. From those it derives
 * two two-digit suffixes and appends them to fixed prefixes to form each entry's key string. The
 * table lives in one static field shared by every instance of the attribute, and
 * GetLicensedWithProducts hands it out unchanged. Instances only store the component name through
 * the base constructor.
 */
using System;

namespace Infragistics.Shared
{
    /// <summary>
    /// This attribute is supplied the information needed to determine if developers are able to use 
    /// the control at design-time or run-time and should appear on each license-protected control.
    /// It is only to be used in, that is, as a RuntimeLicense within your assembly; this attribute
    /// can not be used to protect classes outside of your assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
    {
        /// <summary>
        /// Filled exactly once by the static constructor before any instance or static member is
        /// used, and never reassigned afterwards. Every attribute instance therefore sees the same
        /// array object.
        /// </summary>
        private static readonly UltraProductInfoBase[] products;

        /// <summary>
        /// Runs at most once per application domain. The order of entries matters here: the
        /// existing note asks for parent products to be registered first, so new entries should
        /// keep that ordering.
        /// </summary>
        static UltraLicenseAttribute()
        {
            // A literal string, not read from the executing assembly. The major and minor values
            // used below change only when this text is edited; for "20.2.20202.30" they are 20 and
            // 2.
            Version assemblyVersion = new Version("20.2.20202.30");
            // Casting to byte keeps only the low eight bits, so a major part above 255 would wrap.
            // With 20 the value stays 20.
            byte majorVersion = (byte)assemblyVersion.Major;
            // Same narrowing as the major part; 2 stays 2. Both bytes are passed into every
            // product entry alongside the key.
            byte minorVersion = (byte)assemblyVersion.Minor;

            // Double-digit product code derived from the version.
            int productCode = majorVersion * 2 + minorVersion - 23 + 14;
            // With major 20 and minor 2, productCode is 20 * 2 + 2 - 23 + 14 = 33, so this suffix
            // is "33". The "00" format pads single-digit codes, so 7 would give "07". Codes of 100
            // or more give three digits, and negative codes keep a leading minus sign.
            string securityKeySuffix1 = productCode.ToString("00");
            // Three less than productCode, formatted the same way. With productCode 33 this is
            // "30", so the first key form for the first entry is "52" + "30" = "5230".
            string securityKeySuffix2 = (productCode - 3).ToString("00");

            // Holds 30 entries for five product names, six entries per name. Each name appears
            // with three path strings ending in CLR2x, CLR3x and CLR4x. Each path is listed twice:
            // first with one two-digit prefix plus securityKeySuffix2, then with a second prefix
            // plus securityKeySuffix1. Both entries for the same path reuse the same Guid. Every
            // entry passes true, ProductType.Full and the narrowed major and minor version.
            products = new UltraProductInfoBase[]
            {
                //Register the parent product(s) first
                new UltraProductInfo("Infragistics Ultimate", "Infragistics\\NetAdvantage\\CLR2x",
                    "52" + securityKeySuffix2,
                    new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Ultimate", "Infragistics\\NetAdvantage\\CLR3x",
                    "52" + securityKeySuffix2,
                    new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Ultimate", "Infragistics\\NetAdvantage\\CLR4x",
                    "52" + securityKeySuffix2,
                    new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Ultimate", "Infragistics\\NetAdvantage\\CLR2x",
                    "91" + securityKeySuffix1,
                    new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Ultimate", "Infragistics\\NetAdvantage\\CLR3x",
                    "91" + securityKeySuffix1,
                    new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Ultimate", "Infragistics\\NetAdvantage\\CLR4x",
                    "91" + securityKeySuffix1,
                    new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Professional", "Infragistics\\NetAdvantage\\Net\\CLR2x",
                    "53" + securityKeySuffix2,
                    new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Professional", "Infragistics\\NetAdvantage\\Net\\CLR3x",
                    "53" + securityKeySuffix2,
                    new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Professional", "Infragistics\\NetAdvantage\\Net\\CLR4x",
                    "53" + securityKeySuffix2,
                    new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Professional", "Infragistics\\NetAdvantage\\Net\\CLR2x",
                    "92" + securityKeySuffix1,
                    new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Professional", "Infragistics\\NetAdvantage\\Net\\CLR3x",
                    "92" + securityKeySuffix1,
                    new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Professional", "Infragistics\\NetAdvantage\\Net\\CLR4x",
                    "92" + securityKeySuffix1,
                    new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x",
                    "54" + securityKeySuffix2,
                    new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x",
                    "54" + securityKeySuffix2,
                    new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR4x",
                    "54" + securityKeySuffix2,
                    new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x",
                    "93" + securityKeySuffix1,
                    new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x",
                    "93" + securityKeySuffix1,
                    new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR4x",
                    "93" + securityKeySuffix1,
                    new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x",
                    "28" + securityKeySuffix2,
                    new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x",
                    "28" + securityKeySuffix2,
                    new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x",
                    "28" + securityKeySuffix2,
                    new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x",
                    "48" + securityKeySuffix1,
                    new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x",
                    "48" + securityKeySuffix1,
                    new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("Infragistics Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x",
                    "48" + securityKeySuffix1,
                    new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x",
                    "57" + securityKeySuffix2,
                    new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x",
                    "57" + securityKeySuffix2,
                    new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x",
                    "57" + securityKeySuffix2,
                    new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x",
                    "95" + securityKeySuffix1,
                    new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x",
                    "95" + securityKeySuffix1,
                    new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"),
                    true, ProductType.Full, majorVersion, minorVersion),

                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x",
                    "95" + securityKeySuffix1,
                    new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"),
                    true, ProductType.Full, majorVersion, minorVersion),
            };
        }

        /// <summary>
        /// Internal, so only code in this assembly can apply the attribute. The component name is
        /// only forwarded to the base constructor; the product table does not depend on it.
        /// </summary>
        internal UltraLicenseAttribute(string componentName)
           : base(componentName)
		{
        }

		/// <summary>
		/// Returns the <see cref="UltraProductInfoBase"/> array used to detect if the component is licensed with any of the products in the array.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the shared static array itself, not a copy. Every call and every instance
			// gets the same 30 entries, built once by the static constructor.
			return UltraLicenseAttribute.products;
		}
	}
}
