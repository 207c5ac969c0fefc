using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TemplateObjet
{
	/// <summary>
	/// Générateur de statistique de chargement
	/// </summary>
	public class ProgressStats :  IEnumerable
	{
		private List<ProgressStep>	_Steps	= new List<ProgressStep>();
		private int			_CurrentStepIndex = 0;
		/// <summary>
		/// _CurrentNbToDo starts at 1 so the percentage division never divides by zero.
		/// </summary>
		private long		_CurrentNbMade = 0;
		private long		_CurrentNbToDo = 1;
		/// <summary>
		/// Stored as percent times 100: 1332 means 13.32%.
		/// </summary>
		private int			_Percent  = 0;

		/// <summary>
		/// Si on chargement il a été demandé de ré-actualiser. (utile dans FormProgress)
		/// </summary>
		public bool NeedInvalidate = false;

		/// <summary>
		/// Déléguée de progression
		/// </summary>
		public delegate void ChangeGeneralProgressionEventHandler(ProgressStats Stats, int Percent);

		/// <summary>
		/// Déclenche la ChangeGeneralProgression.
		/// </summary>
		/// <param name="Stats"></param>
		/// <param name="Percent">Pourcentage global</param>
		public event ChangeGeneralProgressionEventHandler	ChangeGeneralProgression;


		/// <summary>
		/// Indexeur d'étape de progression
		/// </summary>
		public ProgressStep	this[int index]
		{
			get { lock(this) { return _Steps[index]; } }
			set { lock(this) { _Steps[index] = value; } }
		}

		/// <summary>
		/// Récupère le nombre d'étape.
		/// </summary>
		public int NbSteps { get { return _Steps.Count; } }

		/// <summary>
		/// Pourcentage% (valeur entière) de progression générale.
		/// </summary>
		public int	PercentMade { get { return  _Percent / 100; } }
	
		/// <summary>
		/// Pourcentage% (valeur entière) de progression générale amélioré par un facteur 100 (par ex 13,32 = 1332).
		/// </summary>
		public int	PrecisePercentMade { get { return  _Percent; } }

		/// <summary>
		/// Récupère ou change le nombre d'opération à faire pour la tache courante (celle pointée par CurrentStep).
		/// </summary>
		public	long	CurrentNbToDo
		{
			get { return _CurrentNbToDo; }
			set
			{
				// Floored at 1 to keep RecomputePercentage from dividing by zero, and done is
				// capped to the new total.
				_CurrentNbToDo = value;
				if (_CurrentNbToDo < 1) _CurrentNbToDo = 1;
				if (_CurrentNbToDo < _CurrentNbMade) _CurrentNbMade = _CurrentNbToDo;
				RecomputePercentage();
			}
		}


		/// <summary>
		/// Le nombre de fait pour la tache courante (celle pointée par CurrentStep).
		/// </summary>
		public	long	CurrentNbMade
		{
			get { return _CurrentNbMade; }
			set
			{ 
				// Unlike CurrentNbToDo, this setter takes the lock before changing state.
				lock(this)
				{
					_CurrentNbMade = value;
					if (_CurrentNbMade > _CurrentNbToDo)  _CurrentNbMade = _CurrentNbToDo;
					RecomputePercentage();
				}
			}
		}

		/// <summary>
		/// Récupère ou définit l'étape courante.
		/// Rappel: Les étapes sont sauvegardées dans un tableau dont les indices commencent à zéro
		/// </summary>
		public int CurrentStepIndex
		{
			get { return _CurrentStepIndex; }
			set 
			{ 
				_CurrentStepIndex = value;
				if (_CurrentStepIndex < 0) _CurrentStepIndex = 0;
				// With no steps the index becomes -1.
				if (_CurrentStepIndex >= _Steps.Count) _CurrentStepIndex = _Steps.Count - 1;
			}
		}

		/// <summary>
		/// Efface toutes les étapes.
		/// </summary>
		public	void	ClearSteps()
		{ lock(this) { _Steps.Clear(); Reset(); } }

		/// <summary>
		/// Ajoute une étape, retourne l'indice de l'étape ajoutée.
		/// </summary>
		/// <param name="StepToAdd"></param>
		/// <returns></returns>
		public	int		AddStep(ProgressStep StepToAdd)
		{ lock(this) { _Steps.Add(StepToAdd); int Index = _Steps.Count - 1; RecomputePercentage(); return Index; } }

		/// <summary>
		/// Indique que si l'utilisateur est dans un contrôle de progression (FormProgress) on veux une mise à jour tout de suite.
		/// </summary>
		public void	Invalidate()
		{ NeedInvalidate = true; }

		/// <summary>
		/// Retourn l'énumérer sur les étapes de Progression.
		/// </summary>
		/// <returns></returns>
        public IEnumerator GetEnumerator()
        { return _Steps.GetEnumerator(); }

		/// <summary>
		/// Réinitialise la progression puis revient à la première étape.
		/// </summary>
		public	void	Reset()
		{ ChangeToStep(0, 1); }

		/// <summary>
		/// Passe à une étape et déclare le pourcentage à réaliser pour cette étape (sachant que les pourcentages sont dépendant du contexte d'execution).
		/// </summary>
		/// <param name="noStep"></param>
		/// <param name="NewToDo"></param>
		public	void	ChangeToStep(int noStep, int NewToDo)
		{ ChangeToStep(noStep, NewToDo, 0); }

		/// <summary>
		/// Passe à une étape et déclare le pourcentage à réaliser pour cette étape (sachant que les pourcentages sont dépendant du contexte d'execution).
		/// </summary>
		/// <param name="noStep"></param>
		/// <param name="NewToDo"></param>
		public	void	ChangeToStep(int noStep, long NewToDo)
		{ ChangeToStep(noStep, NewToDo, 0); }

		/// <summary>
		/// Passe à une étape et déclare le pourcentage à réaliser pour cette étape (sachant que les pourcentages sont dépendant du contexte d'execution) et définit le pourcentage déjà fait.
		/// </summary>
		/// <param name="noStep">Défini l'étape.</param>
		/// <param name="NewToDo">Défini le nombre de pourcentage à faire.</param>
		/// <param name="NbMade">Défini le nombre de pourcentage déjà fait.</param>
		public	void	ChangeToStep(int noStep, long NewToDo, long NbMade)
		{
			lock(this)
			{
				// As in the CurrentNbToDo setter, NewToDo is floored at 1 so the division
				// below never divides by zero.
				_CurrentNbToDo = NewToDo;
				if (_CurrentNbToDo < 1) _CurrentNbToDo = 1;
				// An index past the end is set to Count, which reads as every step finished
				// (100%).
				if (noStep < _Steps.Count) 
					_CurrentStepIndex = noStep;
				else 
					_CurrentStepIndex = _Steps.Count;
			
				_CurrentNbMade = NbMade;
				RecomputePercentage();
			}
		}

		private	void	RecomputePercentage()
		{
			lock(this)
			{
				// Percent of the current step, then mapped onto the overall range: step 1 of 4,
				// half done gives (100+50)/4 = 37.5.
				double NewPercent = _CurrentNbMade * 100.0 / _CurrentNbToDo;
				if (_Steps.Count > 0) NewPercent = (_CurrentStepIndex * 100 + NewPercent) / _Steps.Count;
				if (NewPercent < 0) NewPercent = 0; 
				if (NewPercent > 100) NewPercent = 100;

				// The event fires only when the whole percentage changes, not on every hundredth.
				int LastPercent = _Percent / 100;
				_Percent = (int)(NewPercent * 100);

				if (ChangeGeneralProgression != null && LastPercent != (int)NewPercent)
					ChangeGeneralProgression(this, (int)NewPercent);
			}
		}
	}
}
