/*
 * Contract for anything that exposes a read-only integer model id; GolfFunction meets it with its
 * serialized id.
 */
namespace Core.Scripts.Models.ModelEntities
{
    public interface IF_ModelEntity
    {
        int ModelId { get; }
    }
}
