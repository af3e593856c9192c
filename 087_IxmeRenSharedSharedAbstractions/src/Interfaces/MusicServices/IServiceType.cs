using System;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicServices;

/// <summary>
/// Marks a type that belongs to a service named by the enum type T.
/// </summary>
public interface IServiceType<T>
    where T: struct, IConvertible
{
}
