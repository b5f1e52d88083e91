/*
 * Lists activation outcomes; OK is 0, and the other members count upward from 1.
 */
namespace OctaneUI
{
internal enum ActivationResult
{
    OK = 0,
    StandaloneLicenseInvalid,
    PluginLicenseInvalid,
    ConnectionFailed,
    Cancelled,
    UnknownHetworkType,
}
}
