/// <summary>
/// Lists no named members, so its values come only from casts or default(ClothesType).
/// </summary>
public enum ClothesType
{
}
