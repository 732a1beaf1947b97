/// <summary>
/// The letter animations a celebration word plays (CelebrationData.Animations); new data has none.
/// </summary>
public enum LetterAnimations
{
    None
}
