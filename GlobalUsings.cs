global using XD_Game2D = BelvoMex.XD_Game2D;
global using XD_Platformer2D = BelvoMex.XD_Platformer2D;
global using XD_Drawable2D = BelvoMex.XD_Drawable2D;
