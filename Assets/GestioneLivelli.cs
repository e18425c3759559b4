/*
 * Plain class outside Unity's component system. Its constructor holds no state.
 */
namespace Assets
{
    public class GestioneLivelli
    {
        public GestioneLivelli()
        {
        }
    }
}
