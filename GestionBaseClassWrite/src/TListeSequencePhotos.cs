/*
 * Links a photo to a photo sequence at a given index, with TListeSequencePhotos as their
 * collection. InstructionWrite puts the photo's own instructions first, then an InstInsLien for
 * no_photo, No_SequencePhoto and index.
 */
using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateObjet;
using System;

namespace GestionBase.ClassWrite
{
	public class TListeSequencePhotos : TClassWrites<TListeSequencePhoto>
	{
	}

	public class TListeSequencePhoto : TClassWrite
	{
		internal string _I_No_Photo = "";
		private TPhoto _Photo = new TPhoto();
		internal string _C_No_SequencePhoto;
		internal int _C_Index;
        
		public TPhoto Photo
		{
			get{return _Photo;}
		}

		public string No_SequencePhoto
		{
			get {return _C_No_SequencePhoto;}
			set
			{
				if (_C_No_SequencePhoto != value)
				{
					_C_No_SequencePhoto = value;
					_Modifier = true;
				}
			}
		}
		
		public int Index
		{
			get {return _C_Index;}
		}

		public override Instructions InstructionWrite()
		{
			AutoClean();
			Instructions Collect = new Instructions();

			Collect.Add(Photo.InstructionWrite());
			
			_Instruction = new InstInsLien ("ListeSequencePhoto",
			                                new Field[] { new Field("no_photo", _I_No_Photo),
											new Field("No_SequencePhoto", _C_No_SequencePhoto),
											new Field ("index", _C_Index) });

			// When the photo produced an instruction, the link's id is added to that instruction's
			// Liens; a photo without one gets no such entry.
			if (Photo.Instruction != null)
			{
				Photo.Instruction.Liens.Add (_Instruction.IdInsttruction);
			}
			Collect.Add (_Instruction);
			return Collect;
		}
	}
}
