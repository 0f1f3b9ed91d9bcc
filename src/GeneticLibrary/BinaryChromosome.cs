/*
 * Turns one integer gene into a fixed-width bit string and back, and mixes two such strings bit by
 * bit. Every gene of one range shares the same width, so genes can sit end to end in a single
 * chromosome.
 */
using System;
using System.Text;

namespace GeneticLibrary
{
    /// <summary>
    /// The binary code of one gene: (Value - Min) * 10^Precision written in binary, as wide as
    /// (Max - Min) * 10^Precision.
    /// </summary>
    public class BinaryChromosome
    {
        private int _scale;
        private int _max;
        private int _min;
        private int _length;

        public BinaryChromosome(int Precision, int Max, int Min)
        {
            _scale = (int)Math.Pow(10, Precision);
            _max = Max;
            _min = Min;
            // With Precision 0, Max 100 and Min 0 the widest code is 100, binary 1100100, so every
            // gene takes 7 bits.
            _length = Convert.ToString((Max - Min) * _scale, 2).Length;
        }

        public string CreateChromosome(int Value)
        {
            return Convert.ToString((Value - _min) * _scale, 2).PadLeft(_length, '0');
        }

        public int DecodeChromosome(string Gene)
        {
            // Seven bits can hold up to 127, so "1111111" decodes to 100 by the cap; integer
            // division drops any digits below the precision.
            return Math.Min(_max, _min + Convert.ToInt32(Gene, 2) / _scale);
        }

        public string UniformCrossOver(string ChromosomeA, string ChromosomeB)
        {
            StringBuilder child = new StringBuilder(ChromosomeA.Length);

            for (int i = 0; i < ChromosomeA.Length; i++)
            {
                child.Append(Random.Shared.Next(2) == 0 ? ChromosomeA[i] : ChromosomeB[i]);
            }

            return child.ToString();
        }
    }
}
