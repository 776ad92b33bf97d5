// Stand-in for the Facebook SDK: the game only names these namespaces in `using`, so they hold nothing it calls.
namespace Facebook.Unity
{
    internal static class Namespace { }
}

namespace Facebook.MiniJSON
{
    internal static class Namespace { }
}
