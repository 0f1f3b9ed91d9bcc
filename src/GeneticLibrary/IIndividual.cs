/*
 * Lets the population cost, rank and mutate individuals through one shared contract.
 */
namespace GeneticLibrary
{
    public interface IIndividual
    {
        float Punishment { get; }

        void CalculatePunishment();

        void Mutate();
    }
}
