/// <summary>
/// How a celebration word's letters are laid out (CelebrationData.LayoutType); new data takes the
/// first value.
/// </summary>
public enum LetterLayoutType
{
}
