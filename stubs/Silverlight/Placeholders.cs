// Placeholders for Silverlight's System.Windows.Ink and System.Windows.Media.Animation: the project's
// files name these namespaces in using directives, and use nothing of them.
namespace System.Windows.Ink
{
    public sealed class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public sealed class Storyboard
    {
    }
}
