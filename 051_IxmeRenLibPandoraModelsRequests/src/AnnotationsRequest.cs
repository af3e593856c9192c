/*
 * Sends the given ids as a top-level "pandoraIds" array; the list reference is stored, so later
 * edits to that list change the body.
 */
using System.Collections.Generic;
using IxmeRen.Lib.Pandora.Models.Requests.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class AnnotationsRequest : Request
{
    [JsonProperty("pandoraIds")] public List<string> PandoraIds { get; }

    public AnnotationsRequest(List<string> ids) : base("/api/v4/catalog/annotateObjectsSimple")
    {
        PandoraIds = ids;
    }
}
