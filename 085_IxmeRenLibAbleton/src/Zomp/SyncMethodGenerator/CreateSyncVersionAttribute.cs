/*
 * An empty attribute that can be placed only on methods.
 */
using System;

namespace Zomp.SyncMethodGenerator
{
    [AttributeUsage(AttributeTargets.Method)]
    class CreateSyncVersionAttribute : Attribute {}
}
