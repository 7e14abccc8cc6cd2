// Stand-in for the output of the MrMeeseeks.ResXToViewModelGenerator source generator, which no
// registry here serves: the view model that gives the texts of src/Texts.resx for the current UI
// culture.
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace MrMeeseeks.ResXToViewModelGenerator
{
    public interface ICurrentTextsViewModel
    {
        Texts CurrentTexts { get; }
    }

    public class CurrentTextsViewModel : ICurrentTextsViewModel
    {
        public Texts CurrentTexts { get; } = new Texts();
    }

    public class Texts
    {
        private static readonly ResourceManager ResourceManager =
            new ResourceManager("DeepL.ViewModels.Feedback.Texts", typeof(Texts).Assembly);

        public string feedback_suggestion => Get();
        public string feedback_bug => Get();
        public string feedback_compliment => Get();
        public string feedback_suggestion_message_required => Get();
        public string feedback_bug_message_required => Get();
        public string feedback_compliment_message_required => Get();
        public string feedback_message_required => Get();
        public string feedback_thankYou => Get();
        public string feedback_submit => Get();

        private static string Get([CallerMemberName] string name = null)
        {
            return ResourceManager.GetString(name, CultureInfo.CurrentUICulture);
        }
    }
}
