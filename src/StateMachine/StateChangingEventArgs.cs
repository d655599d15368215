using System;

namespace StateMachine
{
	/// <summary>
	/// State change event handler arguments.
	/// </summary>
	public class StateChangingEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the leaving and entering state names for a pending change. Only cancel can change
		/// after construction.
		/// </summary>
		public StateChangingEventArgs(string from, string to)
		{
			_from = from;
			_to = to;
		}

		/// <summary>
		/// Gets the value of the leaving state.
		/// </summary>
		public string from
		{
			get { return _from; }
		}

		/// <summary>
		/// Gets the value of the entering state.
		/// </summary>
		public string to
		{
			get { return _to; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="StateChangingEventArgs"/> is cancel.
		/// </summary>
		/// <value><c>true</c> if cancel; otherwise, <c>false</c>.</value>
		public bool cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}

		private string _from;
		private string _to;
		/// <summary>
		/// Defaults to false until a handler sets cancel.
		/// </summary>
		private bool _cancel;
	}

}
