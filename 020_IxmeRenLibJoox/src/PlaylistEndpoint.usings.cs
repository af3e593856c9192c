using IxmeRen.Abstractions.RestSharp.Extensions;
