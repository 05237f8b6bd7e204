namespace SonicDash.Sprites
{
    /// <summary>
    /// Every item of the game, each on an object below the database.
    /// </summary>
    public class SpriteDatabase : MonoSingleton<SpriteDatabase>
    {
        /// <summary>
        /// Null for an id that no item has.
        /// </summary>
        public Sprite GetSpriteByUniqueId(int uniqueId)
        {
            foreach (Sprite sprite in GetComponentsInChildren<Sprite>(true))
            {
                if (sprite.UniqueId == uniqueId)
                {
                    return sprite;
                }
            }
            return null;
        }
    }
}
