using UnityEngine;
using System;

namespace StateMachine
{
	/// <summary>
	/// State change event handler arguments.
	/// </summary>
	public class StateChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Both names are fixed at construction and read-only. Unlike the changing args, there is
		/// no cancel flag.
		/// </summary>
		public StateChangedEventArgs(string from, string to)
		{
			_from = from;
			_to = to;
		}

		/// <summary>
		/// Gets the value of the leaving state.
		/// </summary>
		/// <value>The leaving state.</value>
		public string from
		{
			get { return _from; }
		}

		/// <summary>
		/// Gets the value of the entering state.
		/// </summary>
		/// <value>The entering state.</value>
		public string to
		{
			get { return _to; }
		}

		private string _from;
		private string _to;
	}

}
