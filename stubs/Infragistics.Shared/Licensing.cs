// Stand-in for the suite's component licensing (Infragistics.Shared: UltraLicenseProvider, UltraLicense,
// UltraLicenseAttribute and its base, IUltraLicensedComponent). No licence key exists and none is made:
// the provider grants no licence, so LicenseManager.Validate refuses every licensed component.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>The licence provider named by the suite's licensed components; it grants nothing.</summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
			{
				string name = type == null ? null : type.Name;
				UltraLicenseBaseAttribute attribute = type == null ? null
					: (UltraLicenseBaseAttribute)Attribute.GetCustomAttribute(type, typeof(UltraLicenseBaseAttribute), true);
				if (attribute != null && attribute.ComponentName != null)
					name = attribute.ComponentName;
				throw new LicenseException(type, instance, "No licence is installed for " + name + ".");
			}
			return null;
		}
	}

	/// <summary>A licence granted to a component (never granted by this stand-in's provider).</summary>
	public class UltraLicense : License
	{
		private readonly string licenseKey;
		private bool disposed;

		protected UltraLicense(string licenseKey)
		{
			this.licenseKey = licenseKey;
		}

		public override string LicenseKey
		{
			get { return this.licenseKey; }
		}

		public bool IsDisposed
		{
			get { return this.disposed; }
		}

		public override void Dispose()
		{
			this.disposed = true;
		}
	}

	/// <summary>Implemented by components that hold the licence they were granted.</summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	public enum ProductType
	{
		Full = 0,
		Trial = 1,
	}

	/// <summary>Names a product that could license a component.</summary>
	public abstract class UltraProductInfoBase
	{
		private readonly string productName;

		protected UltraProductInfoBase(string productName)
		{
			this.productName = productName;
		}

		public string ProductName
		{
			get { return this.productName; }
		}
	}

	/// <summary>A product, with the registry path and key prefix its installation would record.</summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private readonly string registryPath;
		private readonly string keyPrefix;
		private readonly Guid productId;
		private readonly bool isParent;
		private readonly ProductType productType;
		private readonly byte majorVersion;
		private readonly byte minorVersion;

		public UltraProductInfo(string productName, string registryPath, string keyPrefix, Guid productId,
			bool isParent, ProductType productType, byte majorVersion, byte minorVersion)
			: base(productName)
		{
			this.registryPath = registryPath;
			this.keyPrefix = keyPrefix;
			this.productId = productId;
			this.isParent = isParent;
			this.productType = productType;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}

		public string RegistryPath { get { return this.registryPath; } }
		public string KeyPrefix { get { return this.keyPrefix; } }
		public Guid ProductId { get { return this.productId; } }
		public bool IsParent { get { return this.isParent; } }
		public ProductType ProductType { get { return this.productType; } }
		public byte MajorVersion { get { return this.majorVersion; } }
		public byte MinorVersion { get { return this.minorVersion; } }
	}

	/// <summary>Base of the attribute that names a licensed component.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private readonly string componentName;

		protected UltraLicenseBaseAttribute(string componentName)
		{
			this.componentName = componentName;
		}

		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>The products that could license the component.</summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}

	/// <summary>Names a licensed component of this suite.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		public UltraLicenseAttribute(string componentName)
			: base(componentName)
		{
		}

		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return new UltraProductInfoBase[0];
		}
	}
}
