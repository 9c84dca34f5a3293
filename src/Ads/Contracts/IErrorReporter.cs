/*
 * Receives reported errors as a code plus message, or as a bare code alone.
 */
namespace Evmera.Ads.Contracts
{
    internal interface IErrorReporter
    {
        void OnErrorReported(int code, string message);
        void OnCodeReceived(int code);
    }
}
