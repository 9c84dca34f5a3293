// Stand-in for the Unity engine (UnityEngine.Camera, Canvas): plain behaviour that lets the SDK run outside Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderingPath { UsePlayerSettings = -1, DeferredShading = 3 }

    public sealed class Camera : Behaviour
    {
        private static readonly List<Camera> s_Cameras = new List<Camera>();

        public static Camera main => s_Cameras.Find(c => c.isActiveAndEnabled && c.gameObject.tag == "MainCamera");
        public static Camera[] allCameras => s_Cameras.FindAll(c => c.isActiveAndEnabled).ToArray();

        /// <summary>
        /// The rendering path and the 60-degree field of view are fixed values here, unlike Unity,
        /// where a script can set both.
        /// </summary>
        public RenderingPath renderingPath { get; } = RenderingPath.UsePlayerSettings;
        public float fieldOfView { get; } = 60f;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight;

        internal override void OnAttached() => s_Cameras.Add(this);
        internal override void OnDetached() => s_Cameras.Remove(this);

        // Perspective projection along the camera's forward (+z local); z is the distance along forward.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * v.z;
            return new Vector3(0.5f + v.x / (halfHeight * aspect) / 2f, 0.5f + v.y / halfHeight / 2f, v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);
    }
}
