/*
 * iOS web-view texture bindings: Initialize takes the HTML load timeout, and Create returns a
 * native handle built from a texture id, size, listener id and scale. Every other call takes that
 * handle to update the texture, load a URL or HTML, run JavaScript, or destroy the instance.
 */
using System;
using Evmera.Native;

namespace Evmera
{
    public interface IIosWebViewTexture: INativeClass
    {
        void Initialize(int loadHtmlTimeout);
        IntPtr NativeEvmeraWebViewTextureCreate(IntPtr textureId, int width, int height, 
            int eventListenerId, int scale);
        void NativeEvmeraWebViewTextureUpdateTexture(IntPtr instance);
        void NativeEvmeraWebViewTextureLoadUrl(IntPtr instance, string url);
        void NativeEvmeraWebViewTextureLoadHtml(IntPtr instance, string html, string baseUrl);
        void NativeEvmeraWebViewTextureRunJavaScript(IntPtr instance, string javaScriptString);
        void NativeEvmeraWebViewTextureDestroy(IntPtr instance);
    }
}
