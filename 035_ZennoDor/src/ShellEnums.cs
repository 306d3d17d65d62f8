/*
 * Declares the import mode, whether a scheme form saves as or renames, and a certificate trust
 * decision.
 */
namespace ZennoDor
{
    public enum ImportMode
    {
        Accessible = 1,
        FromFiles = 2
    }

    public enum SchemeRenameFormTypeEnum
    {
        SaveAs = 0,
        Rename = 1
    }

    public enum TrustCertificateResult
    {
        Rejected = 0,
        TemporarilyTrusted = 1,
        Trusted = 2
    }
}
