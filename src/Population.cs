/*
 * Builds a population of network individuals and breeds each child by uniform crossover, an
 * occasional mutation and then re-scoring.
 */
using System;

namespace Network_Brivirio67_Library
{
    public class Population : GeneticLibrary.BinaryPopulation
    {
        public Population(int PopulationSize, double SelectionPercent, double MutationPercent, int Iterations, int Precision, int Max, int Min, int Genes,int TotalQuantity,int[] Costs,int[] Capacities)
            : base(PopulationSize, SelectionPercent, MutationPercent, Iterations, Precision, Max, Min, Genes)
        {
            for (int i = 0; i < PopulationSize; i++)
            {
                // Each individual is seeded from the population's Random, with MutationPercent
                // times PopulationSize mutations.
                _individualCollection.Add(new Individual(Precision, Max, Min, Genes, Convert.ToInt32(MutationPercent * PopulationSize),TotalQuantity,Costs,Capacities,_random.Next()));
            }
        }

        public override void CrossOver(int Child, int ParentA, int ParentB)
        {
            ((Individual)this[Child]).Chromosome = _binaryChromosome.UniformCrossOver(((Individual)this[ParentA]).Chromosome,((Individual)this[ParentB]).Chromosome);

            // A child mutates one time in four.
            if (_random.Next(4) == 3)
                this[Child].Mutate();

            // Scoring repairs and re-encodes the child, so it must come last.
            this[Child].CalculatePunishment();
        }
    }
}
