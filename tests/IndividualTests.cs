/*
 * Checks Individual against fixed plans: a new individual's chromosome is the codes of its flows
 * at activities 0, 2, 3, 5 and 7, costing repairs a hand-made chromosome into known flows and
 * punishment, Display prints one line per activity, and a mutation flips one bit.
 */
using System;
using System.IO;
using System.Linq;
using GeneticLibrary;
using Network_Brivirio67_Library;
using Xunit;

namespace Network_Brivirio67_Library.Tests
{
    public class IndividualTests
    {
        private static int[] Fill(int Value)
        {
            return Enumerable.Repeat(Value, 10).ToArray();
        }

        [Fact]
        public void NewIndividualHoldsItsGeneFlowsAndSplitsNoMoreThanReachesANode()
        {
            Individual individual = new Individual(0, 100, 0, 5, 1, 100, Fill(1), Fill(100), 9);
            int[] activities = individual.Activities();
            BinaryChromosome code = new BinaryChromosome(0, 100, 0);

            // The five gene activities are encoded with the same 7-bit code and joined in order,
            // which must equal the chromosome.
            string chromosome = string.Concat(new[] { 0, 2, 3, 5, 7 }.Select(A => code.CreateChromosome(activities[A])));
            Assert.Equal(chromosome, individual.Chromosome);
            Assert.True(activities[2] + activities[3] <= activities[0] && activities[0] <= 100);
            // Every split fits what reaches its node, so the repair has nothing to change.
            individual.CalculatePunishment();
            Assert.Equal(chromosome, individual.Chromosome);
        }

        [Theory]
        [InlineData(100, 100, 100, new[] { 91, 9, 15, 27, 49, 6, 18, 55, 88, 12 }, 370)]
        [InlineData(100, 80, 50, new[] { 80, 20, 15, 27, 38, 6, 29, 55, 88, 12 }, 740)]
        [InlineData(80, 100, 100, new[] { 80, 0, 15, 27, 38, 6, 9, 47, 80, 0 }, 302)]
        public void CalculatePunishmentRepairsAndCostsAHandMadePlan(int TotalQuantity, int Capacity0, int Capacity8, int[] Expected, float Punishment)
        {
            int[] capacities = Fill(100);
            capacities[0] = Capacity0;
            capacities[8] = Capacity8;
            Individual individual = new Individual(0, 100, 0, 5, 1, TotalQuantity, Fill(1), capacities, 7);

            // Thirty-five bits make five 7-bit genes, 91, 15, 27, 6 and 55, which the first row
            // keeps at activities 0, 2, 3, 5 and 7.
            individual.Chromosome = "10110110001111001101100001100110111";
            individual.CalculatePunishment();

            Assert.Equal(Expected, individual.Activities());
            // With every cost 1, rows one and three cost exactly the sum of their flows, 370 and
            // 302.
            Assert.Equal(Punishment, individual.Punishment);
        }

        [Fact]
        public void DisplayPrintsTheTenActivitiesInOrder()
        {
            Individual individual = new Individual(0, 100, 0, 5, 1, 100, Fill(1), Fill(100), 7);
            individual.CalculatePunishment();
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;

            // Output is captured and the console restored before asserting, so a failure leaves
            // Console.Out as it was.
            Console.SetOut(output);
            individual.Display();
            Console.SetOut(console);

            Assert.Equal(individual.Activities().Select(A => A.ToString()), output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void MutateChangesExactlyOneBit()
        {
            Individual individual = new Individual(0, 100, 0, 5, 1, 100, Fill(1), Fill(100), 7);
            string before = individual.Chromosome;

            individual.Mutate();

            // Counts the positions where the old and new chromosomes differ.
            Assert.Equal(1, before.Zip(individual.Chromosome, (A, B) => A != B).Count(D => D));
        }
    }
}
