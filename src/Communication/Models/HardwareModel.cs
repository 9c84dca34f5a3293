using System;
using Evmera.Utility.RenderPipeline;

namespace Evmera.Communication.Models
{
	/// <summary>
	/// Value type, so assigning or passing a HardwareModel copies every field; changes made through
	/// Fill or Update on a copy do not reach the original.
	/// </summary>
	internal struct HardwareModel
	{
		public string OperatingSystem { get; set; }

		public string platform { get; set; }

		public string deviceModel { get; set; }

		public string deviceType { get; set; }

		public string graphicsAPI { get; set; }

		public string advertisingID { get; set; }

		public string deviceID { get; set; }

		/// <summary>
		/// Whether the device limits ad tracking; travels alongside advertisingID.
		/// </summary>
		public bool limitedAdTracking { get; set; }

		public int trackingAuthorizationStatus { get; set; }

		public string HeadMountedDisplay { get; set; }

		public bool supportsComputeShaders { get; set; }

		public string locale { get; set; }

		public string connectionType { get; set; }

		public string userAgent { get; set; }

		public string unityVersion { get; set; }

		/// <summary>
		/// Filled from GetScreenResolution, which as shown returns the default ScreenResolution.
		/// </summary>
		public ScreenResolution screenResolution { get; set; }

		public RenderPipelineData renderPipelineData { get; set; }

		/// <summary>
		/// Static, so one value is shared by every HardwareModel instance.
		/// </summary>
		private static bool IsDataShareEnabled { get; }

		private string AdvertisingId { get; }

		private string DeviceId { get; }

		private static ScreenResolution GetScreenResolution()
		{
			return default(ScreenResolution);
		}

		internal bool IsEmpty()
		{
			return false;
		}

		internal void Fill()
		{
		}

		internal void Update()
		{
		}

		private bool isDataShareEnabled;
	}
}
