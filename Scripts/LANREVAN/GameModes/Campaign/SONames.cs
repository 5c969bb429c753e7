namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// Menu paths under which the asset menu lists this folder's ScriptableObjects.
    /// </summary>
    public static class SONames
    {
        public const string CAMPAIGNMISSION_VARIABLES = "ScriptableObjects/GameModes/GameModes/Campaign/Variables/";
    }
}
