using System;
using System.Collections.Generic;

namespace GeneticLibrary
{
    public abstract class BinaryPopulation
    {
        protected List<IIndividual> _individualCollection;
        protected Random _random;
        protected BinaryChromosome _binaryChromosome;

        public BinaryPopulation(int PopulationSize, double SelectionPercent, double MutationPercent, int Iterations, int Precision, int Max, int Min, int Genes)
        {
            _individualCollection = new List<IIndividual>(PopulationSize);
            _random = new Random();
            _binaryChromosome = new BinaryChromosome(Precision, Max, Min);
        }

        public IIndividual this[int Index]
        {
            get { return _individualCollection[Index]; }
        }

        public abstract void CrossOver(int Child, int ParentA, int ParentB);
    }
}
