/*
 * Carries current, max and a message list to RunNextStep handlers. The values are stored as given
 * and exposed read-only, but the list itself remains mutable.
 */
using System;
using System.Collections;

namespace Quatania.CDEngineeringMix.Visibilita
{
	public class RunNextStepEventArgs:EventArgs
	{
        int _max;
        int _current;
        ArrayList _msgs;

		public RunNextStepEventArgs(int current,int max,ArrayList msgs):base()
		{
			_max=max;
			_current=current;
			_msgs=msgs;
		}
		
		   
		public int Max { 
			get{return _max;}
		}
		   
		public int Current { 
			get{return _current;}
		}
		
		public ArrayList Msgs { 
			get{return _msgs;}
		}
 
	}
  
}
