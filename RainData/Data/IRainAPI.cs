/*
 * Exposes read-only user ID, auth string, version and language values.
 */
using System;

namespace Rain.Data
{
    public interface IRainAPI
    {
        int UserID { get; }
        string Auth { get; }
        string Version { get; }
        string Language { get; }
    }
}
