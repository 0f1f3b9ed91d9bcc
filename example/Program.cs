using System;
using Network_Brivirio67_Library;

// A sample network of ten activities, a total quantity of 100 and the genes' range 0 to 100.
int[] costs = { 4, 6, 3, 5, 2, 7, 3, 4, 5, 6 };
int[] capacities = { 80, 60, 40, 50, 40, 50, 60, 50, 100, 70 };

Population population = new Population(50, 0.2, 0.1, 100, 0, 100, 0, 5, 100, costs, capacities);
population.Evolve();

((Individual)population[0]).Display();
Console.WriteLine("Punishment: " + population[0].Punishment);
