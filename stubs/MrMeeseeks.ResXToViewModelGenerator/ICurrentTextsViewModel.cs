// Stand-in for part of the output of the MrMeeseeks.ResXToViewModelGenerator source generator,
// which no registry here serves: the view model that gives the texts of the current UI culture.
namespace MrMeeseeks.ResXToViewModelGenerator
{
    public interface ICurrentTextsViewModel
    {
        Texts CurrentTexts { get; }
    }
}
