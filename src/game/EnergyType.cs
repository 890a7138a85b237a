/*
 * The two kinds of energy. Program builds one indicator and one degradation bar for each.
 */
namespace game
{
    public enum EnergyType
    {
        Water,
        Fire
    }
}
