using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infragistics.Controls.Maps
{
#region Deserialization Helper Classes	

		#region BingResponse Class

		/// <summary>
		/// Data contact class for Bing web request JSON.
		/// </summary>
		[DataContract]
		public class BingResponse
		{
			#region Constructor
			/// <summary>
			/// Default constructor.
			/// </summary>
			public BingResponse()
			{
				// Starts non-null so a response without a "resourceSets" member still yields an
				// empty list; deserialization can replace it with whatever the JSON holds.
				this.ResourceSets = new List<BingResourceSet>();
			}
			#endregion

			#region Public Properties

			/// <summary>
			/// Collection of data set objects from the response JSON.
			/// </summary>
			[DataMember(Name = "resourceSets")]
			public List<BingResourceSet> ResourceSets { get; set; }

			#endregion
		}
		#endregion

		#region BingResourceSet class
		/// <summary>
		/// Data contact class for web request JSON.
		/// </summary>
		[DataContract]
		public class BingResourceSet
		{
			#region Constructor
			/// <summary>
			/// Default constructor.
			/// </summary>
			public BingResourceSet()
			{
				// Starts as an empty list so a resource set with no "resources" member can be
				// iterated without a null check on a constructed instance.
				this.Resources = new List<ImageryMetadata>();
			}

			#endregion

			#region Public Properties

			/// <summary>
			/// The ImageryMetadata objects found in the JSON resourceSets element.
			/// </summary>
			[DataMember(Name = "resources")]
			public List<ImageryMetadata> Resources { get; set; }
			#endregion
		}
		#endregion

		#region ImageryMetadata class
		/// <summary>
		/// Data contact class for Bing web request JSON.
		/// </summary>
		[DataContract(Namespace = "http://schemas.microsoft.com/search/local/ws/rest/v1")]
		public class ImageryMetadata
		{
			#region Constructor

			/// <summary>
			/// Default constructor.
			/// </summary>
			public ImageryMetadata()
			{
				// Empty until deserialization fills it; ImageUrl's {subdomain} parameter is meant
				// to be filled from these entries in sequence.
				this.ImageUrlSubdomains = new List<string>();
			}

			#endregion

			#region Public Properties

			/// <summary>
			/// The base URL with a parameter called {subdomain} that is used to create the image URL containing subdomains(a,b,c, or t0, t1, t2, t3) in sequence.
			/// </summary>
			[DataMember(Name = "imageUrl")]
			public string ImageUrl { get; set; }

			/// <summary>
			/// The array of all subdomains.
			/// </summary>
			[DataMember(Name = "imageUrlSubdomains")]
			public List<string> ImageUrlSubdomains { get; set; }

			#endregion
		}
		#endregion

#endregion
        }
