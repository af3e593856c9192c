/*
 * An internal exception type that adds nothing to Exception's own members.
 */
using System;

namespace IxmeRen.Lib.Dailymotion.Exceptions;

internal class DailymotionApiTokenExpiredException : Exception
{ }
