/// <summary>
/// The character's animations; AnimationManager maps each to a clip name.
/// </summary>
public enum EnumAnimationType
{
	Idile,
	wrrapingToRoll,
	RollPosition,
	BackWordWalking,
	fly,
	Win
}
