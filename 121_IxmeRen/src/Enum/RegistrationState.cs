/*
 * Three states, Needless, Unlogged and Logged, numbered 0 to 2 in order.
 */
using System;

namespace IxmeRen.Enum
{
	public enum RegistrationState
	{
		Needless,
		Unlogged,
		Logged,
	}
}
