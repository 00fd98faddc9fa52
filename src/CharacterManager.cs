/// <summary>
/// Keeps the chosen character, COWOK or CEWEK, in one static field.
/// </summary>
public class CharacterManager {
	public enum eCharacter{COWOK, CEWEK};
	public static eCharacter selectedCharacter;
}
