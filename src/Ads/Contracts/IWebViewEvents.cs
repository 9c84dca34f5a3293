/*
 * Wraps a web view behind paired subscribe and unsubscribe calls for click, page start and finish,
 * error, texture-check, load-timeout and loaded events. It also covers update, pause and resume,
 * the user agent, simulated touch, show and hide, disposal and access to the rendered Unity
 * texture.
 */
using System;

namespace Evmera.Ads.Contracts
{
    internal interface IWebViewEvents
    {
        void SubscribeClicked(Action handler);
        void UnsubscribeClicked(Action handler);
        void SubscribePageFinished(Action handler);
        void UnsubscribePageFinished(Action handler);
        void SubscribeReceiveError(Action handler);
        void UnsubscribeReceiveError(Action handler);
        void SubscribeTextureCheckPassed(Action handler);
        void UnsubscribeTextureCheckPassed(Action handler);
        void SubscribeHtmlLoadTimeout(Action handler);
        void UnsubscribeHtmlLoadTimeout(Action handler);
        void SubscribePageStarted(Action handler);
        void UnsubscribePageStarted(Action handler);
        void SubscribeLoaded(Action handler);
        void UnsubscribeLoaded(Action handler);
        /// <summary>
        /// Unlike the receive-error event above, whose handlers get no data, this event passes each
        /// handler a string.
        /// </summary>
        void SubscribeError(Action<string> handler);
        void UnsubscribeError(Action<string> handler);
        void Update();
        void Pause();
        void SetUserAgent(string userAgent);
        void Resume();
        void SimulateTouch(UnityEngine.Vector2 position);
        void Show();
        void Hide();
        void Dispose();
        UnityEngine.Texture GetTexture();
    }
}
