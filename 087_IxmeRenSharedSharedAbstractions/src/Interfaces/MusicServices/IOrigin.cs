/*
 * Exposes an Origin whose type must be an IConvertible struct, such as an enum.
 */
using System;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicServices;

public interface IOrigin<T>: IServiceType<T>
    where T: struct, IConvertible
{
    public T Origin { get; }
}
