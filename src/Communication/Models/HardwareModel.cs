/*
 * Holds a snapshot of the device, operating system, graphics and engine details in a struct with
 * settable properties. Fill reads these values from Unity's SystemInfo, Application and Screen,
 * and takes render pipeline data from EvmeraSettings. It then calls Update, which only refreshes
 * the network reachability value and can be called again later on its own. IsEmpty tells whether
 * Fill has stored a device model.
 */
using System;
using UnityEngine;
using Evmera.Utility.RenderPipeline;

namespace Evmera.Communication.Models
{
	internal struct HardwareModel
	{
		public string OperatingSystem { get; set; }

		public string platform { get; set; }

		public string deviceModel { get; set; }

		public string deviceType { get; set; }

		public string graphicsAPI { get; set; }

		public string advertisingID { get; set; }

		public string deviceID { get; set; }

		public bool limitedAdTracking { get; set; }

		public int trackingAuthorizationStatus { get; set; }

		public string HeadMountedDisplay { get; set; }

		public bool supportsComputeShaders { get; set; }

		public string locale { get; set; }

		public string connectionType { get; set; }

		public string userAgent { get; set; }

		public string unityVersion { get; set; }

		/// <summary>
		/// Filled from GetScreenResolution, the screen's current resolution.
		/// </summary>
		public ScreenResolution screenResolution { get; set; }

		public RenderPipelineData renderPipelineData { get; set; }

		private static bool IsDataShareEnabled { get; }

		private string AdvertisingId { get; }

		private string DeviceId { get; }

		private static ScreenResolution GetScreenResolution()
		{
			return new ScreenResolution(Screen.currentResolution);
		}

		/// <summary>
		/// A default struct has a null deviceModel, so this returns true until Fill stores a
		/// non-empty model name.
		/// </summary>
		internal bool IsEmpty()
		{
			return string.IsNullOrEmpty(deviceModel);
		}

		/// <summary>
		/// Describes the device, the engine and the render pipeline.
		/// </summary>
		internal void Fill()
		{
			OperatingSystem = SystemInfo.operatingSystem;
			platform = Application.platform.ToString();
			deviceModel = SystemInfo.deviceModel;
			deviceType = SystemInfo.deviceType.ToString();
			graphicsAPI = SystemInfo.graphicsDeviceType.ToString();
			deviceID = SystemInfo.deviceUniqueIdentifier;
			supportsComputeShaders = SystemInfo.supportsComputeShaders;
			locale = Application.systemLanguage.ToString();
			unityVersion = Application.unityVersion;
			screenResolution = GetScreenResolution();
			renderPipelineData = EvmeraSettings.GetRenderPipelineData();
			// Called last so that connectionType is set on the first fill, using the same code as
			// later refreshes.
			Update();
		}

		/// <summary>
		/// Refreshes what changes while the game runs.
		/// </summary>
		internal void Update()
		{
			// Stored as the enum's name text, for example NotReachable.
			connectionType = Application.internetReachability.ToString();
		}

		private bool isDataShareEnabled;
	}
}
