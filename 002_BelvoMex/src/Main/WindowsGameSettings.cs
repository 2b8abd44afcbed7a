/*
 * Holds the keyboard bindings, screen and texture sizes and the full-screen flag, and reads and
 * writes them as a versioned text record through StorageHandler. The constructor supplies
 * defaults. Load overwrites them in a fixed order, and Save writes the same order, taking the
 * sizes and the full-screen state from the live Drawable2D settings at the moment of saving. Later
 * fields are read only when the stored version is high enough, so records with a lower version
 * number still load.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Storage;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex
{
    public class WindowsGameSettings: SavableData
    {

		public float devX;
		public float devY;
		public float texX;
		public float texY;
		
		public bool fullScreen;

		public Keys[] mappedKey;

        public WindowsGameSettings()
		{
			///////////////////////// DEFAULT KEYBOARD CONTROLLER MAPPING //
			
			devX = 1280;	// Not used for anything, just holds default here
			devY = 720;
			texX = 1280;
			texY = 853.33333f;
			fullScreen = false;
			
			fileVersion = 2;
			
			
			// Exactly 27 entries, matching the count that Load and Save loop over; a shorter array
			// makes both of them throw IndexOutOfRangeException.
			mappedKey = new Keys[] {
			Keys.Left,	// 0 -LEFT
			Keys.Right,	// 1 -RIGHT
			Keys.Up,	// 2 -UP
			Keys.Down,	// 3 -DOWN
			Keys.F1,		// 4 - 
			Keys.F1,		// 5 - 
			Keys.F1,		// 6 - 
			Keys.F1,		// 7 - 
			Keys.F1,		// 8 - 
			Keys.F1,		// 9 - 
			Keys.F1,		//10 - 
			Keys.F1,		//11 - 
			Keys.F1,		//12 - 
			Keys.F1,		//13 - 
			Keys.Space,	//14 - 
			Keys.LeftShift,	//15 - 
			Keys.F1,		//16 - 
			Keys.F1,		//17 - 
			Keys.LeftControl,	//18 - 
			Keys.LeftAlt,	//19 - 
			Keys.F1,
			Keys.F1,
			
			// These are 2D Overlay controls
			Keys.Enter,	//22 - Confirm
			Keys.Back,	//23 - Cancel / Go Back
			Keys.Tab,	//24 - Switch Page Up
			Keys.Enter,	//25 - Switch Page Down
			Keys.Escape	//26 - PAUSE
			
			};
		}
		
		public override void Load( StreamReader file )
		{
			fileVersion = StorageHandler.ReadInt( file );
			int totalNumOfMapped = 27;
			for( int i=0; i < totalNumOfMapped; i++ )
			{
				string keyStr = StorageHandler.ReadString( file );
				// Keys are stored by their enum names, and parsing here is case-sensitive, so an
				// unknown or differently cased name throws and stops the load.
				mappedKey[i] = (Keys)Enum.Parse( typeof(Keys), keyStr, false );
			}
			
			// Version 0 records hold only the keys, version 1 adds the four sizes, and version 2
			// adds full-screen; any field absent from the record keeps its constructor default.
			if( fileVersion > 0 )
			{
				devX = StorageHandler.ReadFloat( file );
				devY = StorageHandler.ReadFloat( file );
				texX = StorageHandler.ReadFloat( file );
				texY = StorageHandler.ReadFloat( file );
			}
			if( fileVersion > 1 )
			{
				fullScreen = StorageHandler.ReadBool( file );
			}		
			
			base.Load( file );
		}
		
		public override void Save( StreamWriter file )
		{
			StorageHandler.WriteInt( file, fileVersion );
			
			int totalNumOfMapped = 27;
			for( int i=0; i < totalNumOfMapped; i++ )
			{
				StorageHandler.WriteString( file, mappedKey[i].ToString() );
			}
			
			// Refreshes the fields from the current display state, so the saved values describe
			// what is running rather than what was last loaded.
			devX = Drawable2D.sizeDevice.X;
			devY = Drawable2D.sizeDevice.Y;
			texX = Drawable2D.sizeTexture.X;
			texY = Drawable2D.sizeTexture.Y;
			fullScreen = Drawable2D.graphicsDeviceManager.IsFullScreen;
			
			StorageHandler.WriteFloat( file, devX );
			StorageHandler.WriteFloat( file, devY );
			StorageHandler.WriteFloat( file, texX );
			StorageHandler.WriteFloat( file, texY );
			
			StorageHandler.WriteBool( file, fullScreen );
			
			base.Save( file );
		}
		
    }
}
