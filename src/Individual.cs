/*
 * Holds a fixed total quantity flowing through a ten-activity network as five gene values, from
 * which the other five flows follow by balance. The constructor seeds a per-individual Random and
 * calls InitializeIndividual, which splits the total with GenerateQuantity and encodes the gene
 * values with CreateChromosome. CalculatePunishment clamps and repairs the gene values, derives
 * the other flows, re-encodes the repaired values and prices all ten flows. The price doubles for
 * each capacity the derived flows exceed.
 */
using System;

namespace Network_Brivirio67_Library
{
    public partial class Individual : GeneticLibrary.BinaryIndividual, GeneticLibrary.IIndividual
    {
        private int _totalQuantity;
        private int[] _costs;
        private int[] _capacities;
        /// <summary>
        /// These are the five flows derived in CalculatePunishment; they stay zero until it first
        /// runs, so Activities and Display show zeros for them before that.
        /// </summary>
        private int[] _otherValues;
        private Random _random;

        public Individual(int Precision, int Max, int Min, int Genes,int NumberOfMutations,int TotalQuantity,int[] Costs,int[] Capacities,int Seed)
            : base(Precision, Max, Min, Genes, NumberOfMutations)
        {
            _totalQuantity = TotalQuantity;
            _costs = Costs;
            _capacities = Capacities;
            _otherValues = new int[Genes];
            _random = new Random(Seed);
            InitializeIndividual();
        }

        public override void InitializeIndividual()
        {
            int[] idle1, main1, idle2, main2;

            idle1 = new int[2];
            // Each split divides the amount reaching a node, so flows balance from the start;
            // idle2, for example, receives idle1[1] plus main1[0].
            GenerateQuantity(ref idle1, _totalQuantity);

            main1 = new int[3];
            GenerateQuantity(ref main1, idle1[0]);

            idle2 = new int[2];
            GenerateQuantity(ref idle2, idle1[1]+main1[0]);

            main2 = new int[2];
            GenerateQuantity(ref main2, idle2[1] + main1[2]);

            // Only five parts are kept, so _values needs at least five entries;
            // CalculatePunishment recomputes the other flows from them.
            _values = new int[_genes];

            _values[0] = idle1[0];
            _values[1] = main1[0];
            _values[2] = main1[1];
            _values[3] = idle2[0];
            _values[4] = main2[0];

            CreateChromosome();
        }

        private void CreateChromosome()
        {
            // The chromosome is rebuilt from scratch, one binary block per gene in gene order, so
            // it always mirrors _values.
            _chromosome = "";

            for (int i = 0; i < _genes; i++)
            {
                _chromosome += _binaryChromosome.CreateChromosome(_values[i]);
            }
        }

        /// <summary>
        /// This sums the whole array, including entries not yet filled, and GenerateQuantity relies
        /// on those being zero.
        /// </summary>
        private int CalculateQuantity(int[] Activites)
        {
            int quantity = 0;

            foreach (int Activity in Activites)
            {
                quantity += Activity;
            }

            return quantity;
        }

        /// <summary>
        /// Fills Activities with random whole numbers of 0 or more that add up to Quantity.
        /// </summary>
        private void GenerateQuantity(ref int[] Activities, int Quantity)
        {
            for (int i = 0; i < Activities.Length - 1; i++)
            {
                // Each draw is at most what is still unassigned, so no part goes negative; for
                // Quantity 10 and three parts, draws of 4 and then 2 (from 0..6) leave 4 for the
                // last.
                Activities[i] = _random.Next(Quantity - CalculateQuantity(Activities) + 1);
            }

            Activities[Activities.Length - 1] = Quantity - CalculateQuantity(Activities);
        }

        public void Display()
        {
            Console.WriteLine(_values[0]);
            Console.WriteLine(_otherValues[0]);
            Console.WriteLine(_values[1]);
            Console.WriteLine(_values[2]);
            Console.WriteLine(_otherValues[1]);
            Console.WriteLine(_values[3]);
            Console.WriteLine(_otherValues[2]);
            Console.WriteLine(_values[4]); 
            Console.WriteLine(_otherValues[3]);
            Console.WriteLine(_otherValues[4]);
        }

        /// <summary>
        /// The ten flows come back in activity order, the same indexing as Costs and Capacities, so
        /// entry k is charged at Costs[k].
        /// </summary>
        public int[] Activities()
        {
            int[] i = new int[10];
            
            i[0] = _values[0];
            i[1] = _otherValues[0];
            i[2] = _values[1];
            i[3] = _values[2];
            i[4] = _otherValues[1];
            i[5] = _values[3];
            i[6] = _otherValues[2];
            i[7] = _values[4];
            i[8] = _otherValues[3];
            i[9] = _otherValues[4];

            return i;
        }

        public override void CalculatePunishment()
        {
            DecodeChromsome();

            int breaches;

            // Only the five gene-held flows are clamped to their capacities (activity indices 0,
            // 2, 3, 5 and 7), activity 0 also to the total quantity. This must happen before the
            // balance repairs below, which derive the other flows from these.
            while (_values[0] > _capacities[0] || _values[0] > _totalQuantity)
                _values[0]--;
            while (_values[1] > _capacities[2])
                _values[1]--;
            while (_values[2] > _capacities[3])
                _values[2]--;
            while (_values[3] > _capacities[5])
                _values[3]--;
            while (_values[4] > _capacities[7])
                _values[4]--;

            // Activity 1 carries whatever part of the total activity 0 does not.
            _otherValues[0] = _totalQuantity - _values[0];

            // Activities 2 and 3 are lowered one unit at a time, picked at random when both are
            // positive, until together they fit within activity 0's flow.
            while (_values[1]+_values[2] > _values[0])
            {
                if (_random.Next(2) == 0 && _values[1] > 0)
                    _values[1]--;
                else
                    if (_values[2] > 0)
                        _values[2]--;
            }

            _otherValues[1] = _values[0] - (_values[1] + _values[2]);

            // Activity 5 can carry at most the inflow from activities 1 and 2, and activity 7
            // below is likewise limited by activities 4 and 6.
            while (_otherValues[0] + _values[1] < _values[3])
                _values[3]--;

            _otherValues[2] = _otherValues[0] + _values[1] - _values[3];

            while (_otherValues[1] + _otherValues[2] < _values[4])
                _values[4]--;

            _otherValues[3] = _values[3] + _values[4] + _values[2];
            _otherValues[4] = _otherValues[2] + _otherValues[1] - _values[4];

            // Only the derived flows are checked, since the gene flows were clamped above.
            breaches = 0;

            if (_otherValues[0] > _capacities[1])
                breaches++;
            if (_otherValues[1] > _capacities[4])
                breaches++;
            if (_otherValues[2] > _capacities[6])
                breaches++;
            if (_otherValues[3] > _capacities[8])
                breaches++;
            if (_otherValues[4] > _capacities[9])
                breaches++;

            // The repaired values are written back so the chromosome matches the scored flows.
            CreateChromosome();

            _punishment = _values[0] * _costs[0] + _otherValues[0] * _costs[1] + _values[1] * _costs[2] + _values[2] * _costs[3] + _otherValues[1] * _costs[4] + _values[3] * _costs[5] + _otherValues[2] * _costs[6] + _values[4] * _costs[7] + _otherValues[3] * _costs[8] + _otherValues[4] * _costs[9];
            // Each breach doubles the cost: a cost of 500 with two breaches gives 500 * 2^2 =
            // 2000.
            _punishment = Convert.ToSingle(_punishment * Math.Pow(2, breaches));
        }


        public override void Mutate()
        {
            base.Mutate();
        }
    }
}
