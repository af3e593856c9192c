/*
 * Subscription tiers, declared alphabetically, with BASIC as the default zero value.
 */
namespace Tidl.Enums;

public enum SubscriptionType
{
    BASIC,
    FREE,
    HIFI,
    PREMIUM,
    PROFESSIONAL
}
