// Stand-in for ComponentOne's C1.Win.BarCode, of which the code has only `using C1.Win.BarCode;`.
namespace C1.Win.BarCode
{
    // A namespace is visible to another assembly only through a public type in it; this one is that type and nothing else.
    public static class BarCodeNamespace
    {
    }
}
