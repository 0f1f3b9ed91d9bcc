/*
 * Checks Population on ten activities with room 100 each: CrossOver leaves the child costed at the
 * sum of flow times cost, and Evolve ends with a plan cheaper than the best starting one, ranked
 * first.
 */
using System.Linq;
using Network_Brivirio67_Library;
using Xunit;

namespace Network_Brivirio67_Library.Tests
{
    public class PopulationTests
    {
        [Fact]
        public void CrossOverCostsTheChildFromItsOwnFlows()
        {
            int[] costs = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            Population population = new Population(3, 0.5, 0.4, 1, 0, 100, 0, 5, 100, costs, Enumerable.Repeat(100, 10).ToArray());

            population.CrossOver(0, 1, 2);

            int[] activities = ((Individual)population[0]).Activities();
            Assert.Equal(activities.Zip(costs, (A, C) => A * C).Sum(), population[0].Punishment);
        }

        [Fact]
        public void EvolveFindsACheaperPlanThanTheStartAndRanksItFirst()
        {
            // The path through activities 0, 3 and 8 is plainly the cheapest.
            int[] costs = { 1, 10, 10, 1, 10, 10, 10, 10, 1, 10 };
            Population population = new Population(20, 0.2, 0.05, 50, 0, 100, 0, 5, 100, costs, Enumerable.Repeat(100, 10).ToArray());
            // Costs every starting individual first, since Punishment is only a stored value, and
            // takes the cheapest.
            float start = Enumerable.Range(0, 20).Min(I => { population[I].CalculatePunishment(); return population[I].Punishment; });

            population.Evolve();

            Assert.True(population[0].Punishment < start);
            // Rank sorts ascending, so index 0 must be no dearer than indices 1 to 19.
            Assert.All(Enumerable.Range(1, 19), I => Assert.True(population[0].Punishment <= population[I].Punishment));
        }
    }
}
