/*
 * A track adds nothing beyond the shared item fields.
 */
using IxmeRen.Lib.Defected.Models.Base;

namespace IxmeRen.Lib.Defected.Models;

public class DefectedTrack : DefectedItem
{
}
