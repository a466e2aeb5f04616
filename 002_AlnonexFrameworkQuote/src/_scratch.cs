namespace Alnonex.Framework.EvviTor { }
