/*
 * Adds nothing to IxgChildDisplayBase and serves only as a shared base type.
 */
namespace SupportTool.Ixg.Displays
{
    public class IxgSimpleBase : IxgChildDisplayBase
    {
    }
}
