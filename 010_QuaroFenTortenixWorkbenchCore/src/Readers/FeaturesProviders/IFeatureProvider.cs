/*
 * Two internal contracts for moving a reader feature. The plain one gets and sets without values,
 * and the generic one returns and takes a TFeature. Each pairs a synchronous call with a
 * Task-based async counterpart.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    using System.Threading.Tasks;

    internal interface IFeatureProvider
    {
        void GetFeature();

        Task GetFeatureAsync();

        void SetFeature();

        Task SetFeatureAsync();
    }

    internal interface IFeatureProvider<TFeature>
    {
        TFeature GetFeature();

        Task<TFeature> GetFeatureAsync();

        void SetFeature(TFeature value);

        Task SetFeatureAsync(TFeature value);
    }
}
