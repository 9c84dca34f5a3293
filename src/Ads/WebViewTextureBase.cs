/*
 * Renders a web page through a Java view into a Unity texture. The constructor creates the Java
 * view and sizes it to the unit's pixels. Prepare then has it draw, wraps its GL texture id as an
 * external texture, copies that into a new linear render texture that becomes the unit's texture,
 * and loads the page. After that, Resume asks the view to update when LoadFile was set, and
 * SimulateTouch forwards scaled touches. Dispose runs the OnCleared hook, destroys the view and
 * drops both references. Valid ties these steps together by staying false until Prepare completes.
 */
using System;
using Evmera.Ads.Contracts;
using Evmera.Ads.Views;
using UnityEngine;

namespace Evmera.Ads
{
    internal abstract class WebViewTextureBase : EvmeraBase, IErrorReporter
    {
        protected const string WebViewClassName =
            "com.evmera.android.webviewtexture.EvmeraWebView";
        protected const string InitializeMethodName = "Initialize";
        protected const string GetTextureIdMethodName = "getTextureId";
        protected const string LoadUrlMethodName = "loadUrl";
        protected const string LoadHtmlMethodName = "loadHtml";
        protected const string DrawMethodName = "draw";
        protected const string UpdateMethodName = "update";
        protected const string DestroyMethodName = "destroy";
        protected const string TouchMethodName = "touch";

        /// <summary>
        /// Set in the constructor and nulled by Dispose. Later calls are guarded by Valid, by the
        /// null-conditional call, or by Prepare's Native check.
        /// </summary>
        protected AndroidJavaObject JavaObject;
        /// <summary>
        /// Taken from WebViewData.LoadFile in Prepare, so before Prepare it is false and Resume
        /// makes no update call.
        /// </summary>
        private bool canUpdate;

        protected Texture NativeTexture { get; set; }

        protected RenderTexture NativeRenderTexture { get; set; }

        /// <summary>
        /// The Java view that draws the page; without it nothing is drawn.
        /// </summary>
        protected AndroidJavaObject Native => JavaObject;

        /// <summary>
        /// True only from the end of Prepare until Dispose, because NativeRenderTexture is assigned
        /// in Prepare and cleared in Dispose.
        /// </summary>
        protected bool Valid => JavaObject != null && NativeRenderTexture != null;

        protected WebViewTextureBase(UnitRatioValue ratio, int scale) : base(ratio, scale)
        {
            JavaObject = new AndroidJavaObject(WebViewClassName);
            // The Java view takes the same Width and Height that Prepare later uses for both the
            // external and the render texture.
            JavaObject.Call(InitializeMethodName, WebViewData.Width, WebViewData.Height);
        }

        public override Texture GetTexture()
        {
            return NativeRenderTexture;
        }

        public override void Dispose()
        {
            // OnCleared runs while NativeRenderTexture is still set, so an override can release it
            // before the reference is dropped.
            OnCleared();
            JavaObject?.Call(DestroyMethodName);
            JavaObject = null;
            NativeRenderTexture = null;
        }

        /// <summary>
        /// Copies the Java view's texture into the one the unit shows, then loads the ad's page:
        /// its markup when it has one, else its URL.
        /// </summary>
        private RenderTexture CopyTextureAndLoadPage(RenderTexture target)
        {
            ExternalTextureCopier.CopyTexture(NativeTexture, target);
            SetTexture(target);
            // Markup wins: Url is loaded only when Adm is null or empty.
            if (string.IsNullOrEmpty(Adm))
            {
                JavaObject.Call(LoadUrlMethodName, Url);
            }
            else
            {
                JavaObject.Call(LoadHtmlMethodName, Adm);
            }
            return target;
        }

        protected override void Prepare()
        {
            if (Native == null)
            {
                return;
            }

            // The texture has no depth buffer (0) and uses linear read/write. Clamp wrapping keeps
            // edge pixels from repeating across the opposite border.
            RenderTexture renderTexture = new RenderTexture(WebViewData.Width, WebViewData.Height, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Linear)
            {
                isPowerOfTwo = true,
                filterMode = FilterMode.Bilinear,
                wrapMode = TextureWrapMode.Clamp
            };
            canUpdate = WebViewData.LoadFile;

            JavaObject.Call(DrawMethodName);

            // The Java int id is widened to the native pointer that CreateExternalTexture takes,
            // with no mip chain (false) and linear sampling (true).
            IntPtr textureId = new IntPtr(JavaObject.Call<int>(GetTextureIdMethodName));
            NativeTexture = Texture2D.CreateExternalTexture(
                WebViewData.Width,
                WebViewData.Height,
                TextureFormat.RGBA32,
                false,
                true,
                textureId);
            // Assigned before the copy, so Valid turns true as soon as Prepare returns.
            NativeRenderTexture = renderTexture;
            CopyTextureAndLoadPage(renderTexture);
        }

        public override void Resume()
        {
            if (Valid && canUpdate)
            {
                JavaObject.Call(UpdateMethodName);
            }
        }

        public override void SimulateTouch(Vector2 normalizedPosition)
        {
            if (Valid)
            {
                // Normalized coordinates are scaled to pixels and sent as floats. For a 320x480
                // unit, (0.5, 0.25) becomes touch(160, 120).
                JavaObject.Call(TouchMethodName,(WebViewData.Width * normalizedPosition.x),(WebViewData.Height * normalizedPosition.y));
            }
        }
    }
}
