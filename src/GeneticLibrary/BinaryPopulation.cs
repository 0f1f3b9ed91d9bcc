/*
 * Runs a genetic search over a list of individuals. All are costed once, then each generation
 * sorts them by punishment and overwrites every individual past the cheapest group with a child of
 * two parents from that group. Derived classes fill the list and define CrossOver, which has to
 * leave each child's punishment current, since Rank reads only stored punishments.
 */
using System;
using System.Collections.Generic;

namespace GeneticLibrary
{
    public abstract class BinaryPopulation
    {
        protected List<IIndividual> _individualCollection;
        protected Random _random;
        protected BinaryChromosome _binaryChromosome;
        private double _selectionPercent;
        private int _iterations;

        public BinaryPopulation(int PopulationSize, double SelectionPercent, double MutationPercent, int Iterations, int Precision, int Max, int Min, int Genes)
        {
            _individualCollection = new List<IIndividual>(PopulationSize);
            _random = new Random();
            _binaryChromosome = new BinaryChromosome(Precision, Max, Min);
            _selectionPercent = SelectionPercent;
            _iterations = Iterations;
        }

        public IIndividual this[int Index]
        {
            get { return _individualCollection[Index]; }
        }

        public abstract void CrossOver(int Child, int ParentA, int ParentB);

        /// <summary>
        /// Each generation keeps the cheapest SelectionPercent of the individuals (at least one) as
        /// parents and breeds the others anew from them; afterwards this[0] is the cheapest plan.
        /// </summary>
        public void Evolve()
        {
            foreach (IIndividual individual in _individualCollection)
            {
                individual.CalculatePunishment();
            }

            // With 50 individuals and 0.2 this keeps 10 parents; with 3 and 0.5 the cast gives 1,
            // and the floor of one guarantees a parent exists.
            int parents = Math.Max(1, (int)(_selectionPercent * _individualCollection.Count));

            for (int i = 0; i < _iterations; i++)
            {
                Rank();

                for (int child = parents; child < _individualCollection.Count; child++)
                {
                    // Both parents may be the same index.
                    CrossOver(child, _random.Next(parents), _random.Next(parents));
                }
            }

            // The last generation's children stay unranked until this sort.
            Rank();
        }

        private void Rank()
        {
            _individualCollection.Sort((A, B) => A.Punishment.CompareTo(B.Punishment));
        }
    }
}
