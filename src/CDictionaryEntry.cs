/// <summary>
/// An entry of CEnemyManager's debug prefab list; it holds nothing yet.
/// </summary>
[System.Serializable]
public class CDictionaryEntry
{
}
