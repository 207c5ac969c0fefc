using System;
using System.Collections.Generic;

namespace TemplateObjet.Graphs
{
	/// <summary>
	/// Plus court chemin (algorithme de Dijkstra) entre des nœuds numérotés de 0 à TotalNodeCount-1.
	/// Les voisins d'un nœud sont donnés par NearbyNodesHint et le coût de chaque arc par
	/// InternodeTraversalCost ; un coût de int.MaxValue veut dire qu'il n'y a pas d'arc.
	/// </summary>
	public class Dijkstra
	{
		public delegate int InternodeTraversalCost(int start, int finish);
		public delegate IEnumerable<int> NearbyNodesHint(int startingNode);

		private int _TotalNodeCount;
		private InternodeTraversalCost _TraversalCost;
		private NearbyNodesHint _Hint;

		public Dijkstra(int TotalNodeCount, InternodeTraversalCost TraversalCost, NearbyNodesHint Hint)
		{
			this._TotalNodeCount = TotalNodeCount;
			this._TraversalCost = TraversalCost;
			this._Hint = Hint;
		}

		/// <summary>
		/// Distances depuis start et nœud précédent de chaque nœud sur son plus court chemin (-1 si aucun).
		/// </summary>
		private long[] _Compute(int start, out int[] Previous)
		{
			long[] Distance = new long[_TotalNodeCount];
			bool[] Visited = new bool[_TotalNodeCount];
			Previous = new int[_TotalNodeCount];
			for (int i = 0; i < _TotalNodeCount; i++)
			{
				Distance[i] = long.MaxValue;
				Previous[i] = -1;
			}
			Distance[start] = 0;
			while (true)
			{
				int Current = -1;
				for (int i = 0; i < _TotalNodeCount; i++)
					if (!Visited[i] && Distance[i] != long.MaxValue && (Current < 0 || Distance[i] < Distance[Current]))
						Current = i;
				if (Current < 0)
					break;
				Visited[Current] = true;
				foreach (int Voisin in _Hint(Current))
				{
					if (Voisin < 0 || Voisin >= _TotalNodeCount || Visited[Voisin])
						continue;
					int Cout = _TraversalCost(Current, Voisin);
					if (Cout == int.MaxValue)
						continue;
					if (Distance[Current] + Cout < Distance[Voisin])
					{
						Distance[Voisin] = Distance[Current] + Cout;
						Previous[Voisin] = Current;
					}
				}
			}
			return Distance;
		}

		public bool PathExists(int start, int finish)
		{
			int[] Previous;
			return _Compute(start, out Previous)[finish] != long.MaxValue;
		}

		/// <summary>
		/// Nœuds du plus court chemin de start à finish, start exclu et finish inclus ; vide si aucun chemin.
		/// </summary>
		public int[] GetMinimumPath(int start, int finish)
		{
			int[] Previous;
			if (_Compute(start, out Previous)[finish] == long.MaxValue)
				return new int[0];
			List<int> Chemin = new List<int>();
			for (int Noeud = finish; Noeud != start; Noeud = Previous[Noeud])
				Chemin.Insert(0, Noeud);
			return Chemin.ToArray();
		}
	}
}
