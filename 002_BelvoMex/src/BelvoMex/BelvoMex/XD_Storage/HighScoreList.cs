using System;
using BelvoMex.XD_Storage;
using System.Linq;
using System.IO;

namespace BelvoMex
{
    // HighScoreList - Contains a list of high scores and names
    // Extends: SavableData
    public class HighScoreList : SavableData
    {
        // listLength - Length of high score lists
        public int listLength;
        // highScore - Array of high scores that gets saved
        public int[] highScore;
        // highScoreName - Array of high score names that gets saved
        public string[] highScoreName;

        // Constructor - Set the array lengths and initiate values
        public HighScoreList(int listLength) { 
            this.listLength = listLength;
            this.highScore = new int[listLength];
            this.highScoreName = new string[listLength];
            for (int i = 0; i < listLength; i++)
            {
                this.highScore[i] = 0;
                this.highScoreName[i] = "";
            }
        }


        // CheckNewHighScore - Check if a score should be added to the list
        // Returns: The index of the high score OR -1 if not added
        public int CheckNewHighScore(int newScore, string newName)
        {
            int retVal = -1;
            bool matchFound = false;
            bool highscorefound = false;
            if (newScore > 0)
            {
                for (int i = 0; i < listLength; i++)
                {
                    if (!highscorefound) // only calculate for 1st newest highscore
                    {
                        if (newScore > highScore[i])
                        {
                            highscorefound = true;
                            matchFound = true;
                            if (i > 0)
                            {
                                for (int j = 0; j < i; j++)
                                {
                                    if (highScore[j] == newScore && highScoreName[j] == newName)
                                    {
                                        matchFound = false;
                                    }
                                }
                            }
                            if (matchFound)
                            {
                                retVal = i;
                            }
                        }
                    }
                }
            }
            return retVal;
        }


        // Add - Add a new score into the high scores list
        // Returns: The index of the high score OR -1 if not added
        public int Add(int newScore, string newName)
        {
            int index = CheckNewHighScore(newScore, newName);
            if (index > -1)
            {
                // Move list items down
                for (int i = listLength - 1; i >= index+1; i--)
                {
                    this.highScore[i] = this.highScore[i - 1];
                    this.highScoreName[i] = this.highScoreName[i - 1];
                }

                // Insert the score and name
                this.highScore[index] = newScore;
                this.highScoreName[index] = newName;
            }
            return index;
        }


        // Load - Load the high scores from file
        // Extends: SavableData.Load
        public override void Load(StreamReader file)
        {
            this.fileVersion = StorageHandler.ReadInt(file);

            int tmpListLength = StorageHandler.ReadInt(file);

            this.listLength = tmpListLength > 0 ? tmpListLength : 5;

            for (int i = 0; i < this.listLength; i++)
            {
                this.highScore[i] = StorageHandler.ReadInt(file);
                this.highScoreName[i] = StorageHandler.ReadString(file);
            }
            base.Load(file);
        }

        // Save - Save the high scores to file
        // Extends: SavableData.Save
        public override void Save(StreamWriter file)
        {
            StorageHandler.WriteInt(file, this.fileVersion);
            StorageHandler.WriteInt(file, this.listLength);
            for (int i = 0; i < this.listLength; i++)
            {
                StorageHandler.WriteInt(file, this.highScore[i]);
                StorageHandler.WriteString(file, this.highScoreName[i]);
            }
            base.Save(file);
        }
    }
}
