/// <summary>
/// Has no named members, so its values come only from casts or default.
/// </summary>
public enum CharacterGender
{
}
