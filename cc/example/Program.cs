using System;
using System.Collections.Generic;
using cc;

namespace example
{
	/// <summary>
	/// Lists every enemy of enemydata.bin, treasure.bin and elements.bin in the current folder;
	/// given "enemy-index hp" it first sets that enemy's HP and saves.
	/// </summary>
	static class Program
	{
		static void Main(string[] args)
		{
			ElementData.Read();
			EnemyData.Read();
			if (args.Length == 2)
			{
				EnemyData.Enemies[int.Parse(args[0])].HP = short.Parse(args[1]);
				EnemyData.Save();
			}
			foreach (EnemyData enemy in EnemyData.Enemies)
			{
				var skills = new List<string>();
				foreach (ElementData element in enemy.Elements)
					if (element.Index > 0) skills.Add(element.Name);
				Console.WriteLine("{0} {1}: HP {2}, treasure {3} {4} {5} {6}, skills: {7}",
					enemy.Index, enemy.Name, enemy.HP, enemy.NormalDrop, enemy.RareDrop,
					enemy.NormalSteal, enemy.RareSteal, string.Join(", ", skills));
			}
		}
	}
}
