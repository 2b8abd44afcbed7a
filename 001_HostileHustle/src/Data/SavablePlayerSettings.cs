/*
 * Player settings and progress are kept in a versioned text record. The constructor sets defaults
 * for thirty levels. Save writes fields in a fixed order under the current version, and Load reads
 * them back in the same order. Load skips blocks a file's version predates, so those fields keep
 * their defaults. Both methods pass to the base class last, after this class's fields.
 */
using System.IO;

using BelvoMex;
using BelvoMex.XD_Storage;

namespace HostileHustle
{
	public class SavablePlayerSettings : SavableData
	{
		public bool rumbleDisabled;
		public bool soundDisabled;
		public bool musicDisabled;
		public bool tipsDisabled;
		public bool visualizationsDisabled;
		public float soundVolume;
		public float musicVolume;
		public bool precisionFire;

		public int numOfLevels;
		public bool[] accomplishments;

		public int highestLevelBeaten;
		public bool[] shinyLevel;
		public bool[] healthyLevel;

		/// <summary>
		/// Create a new savable list, and setup the initial values.
		/// </summary>
		public SavablePlayerSettings()
		{
			// Save writes this version number first, and Load tests it to decide which optional
			// blocks follow.
			fileVersion = 11;

			numOfLevels = 30;

			precisionFire = false;

			accomplishments = new bool[10];

			shinyLevel = new bool[numOfLevels];
			healthyLevel = new bool[numOfLevels];

			for (int i = 0; i < numOfLevels; i++)
			{
				highestLevelBeaten = 0;
				shinyLevel[i] = false;
				healthyLevel[i] = false;
			}

		}

		/// <summary>
		/// Load a file for the list.
		/// </summary>
		public override void Load(StreamReader file)
		{
			// The order of reads must match the order of writes in Save exactly, because the
			// stream has no field markers.
			int loadedFileVersion = StorageHandler.ReadInt(file);
			int loadedNumOfLevels = StorageHandler.ReadInt(file);

			highestLevelBeaten = StorageHandler.ReadInt(file);

			for (int i = 0; i < 10; i++)
			{
				accomplishments[i] = StorageHandler.ReadBool(file);
			}

			// This loop uses the level count stored in the file, not numOfLevels.
			for (int i = 0; i < loadedNumOfLevels; i++)
			{
				shinyLevel[i] = StorageHandler.ReadBool(file);
			}

			// A file older than version 2 has no healthy block, so healthyLevel keeps its
			// constructor defaults. For example, a version 1 file goes from the shiny bools
			// straight to base.Load.
			if (loadedFileVersion >= 2)
			{
				for (int i = 0; i < loadedNumOfLevels; i++)
				{
					healthyLevel[i] = StorageHandler.ReadBool(file);
				}
			}

			// Before version 11 no precisionFire value was written, so it stays false.
			if (loadedFileVersion >= 11)
			{
				precisionFire = StorageHandler.ReadBool(file);
			}

			base.Load(file);
		}

        public override void Save(StreamWriter file)
        {
			// The current version is always written, so a saved file carries every block and later
			// reloads take all branches.
			StorageHandler.WriteInt(file, fileVersion);//11
			StorageHandler.WriteInt(file, numOfLevels);

			StorageHandler.WriteInt(file, highestLevelBeaten);

			for (int i = 0; i < 10; i++)
			{
				StorageHandler.WriteBool(file, accomplishments[i]);
			}

			for (int i = 0; i < numOfLevels; i++)
			{
				StorageHandler.WriteBool(file, shinyLevel[i]);
			}

			for (int i = 0; i < numOfLevels; i++)
			{
				StorageHandler.WriteBool(file, healthyLevel[i]);
			}

			StorageHandler.WriteBool(file, precisionFire);

			base.Save(file);
        }
	}
}
