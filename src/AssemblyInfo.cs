using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ViewModels.Feedback.Tests")]

namespace DeepL.ViewModels.Feedback
{
    internal class AssemblyInfo
    {
    }
}
