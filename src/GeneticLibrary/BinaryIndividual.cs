/*
 * Holds a chromosome of concatenated gene codes, its decoded values and its cost. Derived classes
 * build the chromosome and set the punishment, while this base cuts the chromosome into genes and
 * flips random bits.
 */
using System;

namespace GeneticLibrary
{
    public abstract class BinaryIndividual
    {
        protected int _genes;
        protected int[] _values;
        protected string _chromosome;
        protected float _punishment;
        protected BinaryChromosome _binaryChromosome;
        private int _numberOfMutations;

        // Does not call InitializeIndividual: the derived class does, once its own fields are set.
        public BinaryIndividual(int Precision, int Max, int Min, int Genes, int NumberOfMutations)
        {
            _genes = Genes;
            _numberOfMutations = NumberOfMutations;
            _binaryChromosome = new BinaryChromosome(Precision, Max, Min);
        }

        public string Chromosome
        {
            get { return _chromosome; }
            // Setting it neither decodes nor recosts, so CalculatePunishment has to run before
            // Punishment reflects the new chromosome.
            set { _chromosome = value; }
        }

        public float Punishment
        {
            get { return _punishment; }
        }

        public abstract void InitializeIndividual();

        public abstract void CalculatePunishment();

        /// <summary>
        /// Cuts _chromosome into _genes genes of equal width and reads each into _values.
        /// </summary>
        protected void DecodeChromsome()
        {
            // The genes are read as equal parts: a 35-bit chromosome with 5 genes gives 7 bits
            // each. _values must already hold at least _genes entries.
            int length = _chromosome.Length / _genes;

            for (int i = 0; i < _genes; i++)
            {
                _values[i] = _binaryChromosome.DecodeChromosome(_chromosome.Substring(i * length, length));
            }
        }

        public virtual void Mutate()
        {
            char[] bits = _chromosome.ToCharArray();

            for (int i = 0; i < _numberOfMutations; i++)
            {
                // Places are drawn independently, so two draws may hit the same bit and undo each
                // other.
                int place = Random.Shared.Next(bits.Length);
                bits[place] = bits[place] == '0' ? '1' : '0';
            }

            _chromosome = new string(bits);
        }
    }
}
