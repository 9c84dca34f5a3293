/*
 * Gender and age segment choices; each starts with Undefined at zero and also has Unknown.
 */
namespace Evmera
{
    public enum Gender
    {
        Undefined,
        Male,
        Female,
        Other,
        Unknown
    }
    public enum AgeSegment
    {
        Undefined,
        Child,
        Teen,
        Adult,
        Unknown
    }
}
