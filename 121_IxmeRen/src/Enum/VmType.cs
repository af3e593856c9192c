/*
 * Three kinds, Service, FileVM and ServiceOnlyTransfer, numbered 0 to 2 in order.
 */
using System;

namespace IxmeRen.Enum
{
	public enum VmType
	{
		Service,
		FileVM,
		ServiceOnlyTransfer,
	}
}
