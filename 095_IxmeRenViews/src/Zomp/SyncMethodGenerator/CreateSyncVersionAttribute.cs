/*
 * Defines an attribute that only methods can carry, holding no data and taking no constructor
 * arguments.
 */
using System;

namespace Zomp.SyncMethodGenerator
{
    [AttributeUsage(AttributeTargets.Method)]
    class CreateSyncVersionAttribute : Attribute
    {
        public CreateSyncVersionAttribute()
        {
        }
    }
}
