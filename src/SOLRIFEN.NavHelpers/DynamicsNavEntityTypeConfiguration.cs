/*
 * Class with only an empty public constructor; it holds no state.
 */
namespace SOLRIFEN.NavHelpers
{
    public class DynamicsNavEntityTypeConfiguration
    {
        public DynamicsNavEntityTypeConfiguration()
        {
        }
    }
}
