/*
 * Base for records that load and save themselves through text streams; the default Load and Save
 * do nothing, so subclasses override them.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BelvoMex.XD_Storage
{
	public class SavableData
	{
		protected int fileVersion;
		public bool isLoaded;
		
		public SavableData()
		{
			isLoaded = false;
		}

		public virtual void Load( StreamReader file ) { }
		public virtual void Save( StreamWriter file ) { }
	}
}
