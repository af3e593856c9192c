/*
 * Builds the JSON request bodies for GraphQL calls. Each builder returns one string in the usual
 * GraphQL request shape: a fixed query text under "query" and its arguments under "variables".
 * Callers pass raw ids, slugs and cursors, and the builders splice them into the text. Optional
 * values go through FormatParameter, so a null becomes the JSON literal null rather than a quoted
 * string. Paginated queries select pageInfo{hasNextPage endCursor}, so a caller can pass the
 * returned endCursor back as after for the next page, starting with null for the first page.
 */
namespace IxmeRen.Lib.SoundXyz.Constants;

/// <summary>
/// In these interpolated strings every literal brace is doubled ({{ emits {), so when editing a
/// query, a single brace opens an interpolation hole instead of writing a brace.
/// </summary>
public class GraphQLQueries
{
    internal static string GetPlaylistQuery(string id, string after) => $"{{\"query\":\"query PlaylistHook($id:UUID!$pagination:ShelfOrderedReleaseCursorConnectionArgs!$showPreviewPlaylistRow:Boolean!$showPlaylistRow:Boolean!){{shelf:playlistV2(id:$id){{id trackIds releaseIds orderedReleases(pagination:$pagination){{edges{{node{{id index addedAt release{{id}}release@include(if:$showPlaylistRow){{type track{{id duration}}artist{{id userId name webappUri user{{id publicAddress}}}}coverImage{{url id}}staticCoverImage{{url id}}title finalQuantity webappUri publicAffiliateFeeBPS isFirstPhaseCompleted samAddress credits{{id publicAddress}}contract{{id contractAddress contractType}}chainId contractAddress createdAt price openseaUrl marketPlaceUrl eggGame{{id nft{{id owner{{id}}}}}}samConfig{{maxSupply buyFreezeTime id affiliateFeeBPS artistFeeBPS basePrice goldenEggFeeBPS inflectionPoint inflectionPrice platformFeeBPS platformPerTxFlatFee}}numSold totalSupply totalMinted saleDetails{{soundSwapCollected soundSwapRaisedInWei primaryCollected primaryRaisedInWei totalVolume}}samBuyBufferBpsOverride samSellBufferBpsOverride scheduleIds{{minterAddress mintIds}}mintStartTime airdropCount quantityLowerBound quantityUpperBound supplyCutoffTimestamp}}ownedSerialNumbers@include(if:$showPlaylistRow)ownedFirstNft@include(if:$showPlaylistRow){{id serialNumber updatedAt}}ownedGoldenEgg@include(if:$showPlaylistRow){{id nft{{id serialNumber}}}}release@include(if:$showPreviewPlaylistRow){{type track{{id duration}}artist{{id name}}coverImage{{url id}}staticCoverImage{{url id}}title webappUri finalQuantity}}ownedSerialNumbers@include(if:$showPreviewPlaylistRow)ownedFirstNft@include(if:$showPreviewPlaylistRow){{id serialNumber updatedAt}}ownedGoldenEgg@include(if:$showPreviewPlaylistRow){{id nft{{id serialNumber}}}}}}}}pageInfo{{hasNextPage endCursor}}}}}}}}\",\"variables\":{{\"id\":\"{id}\",\"showPreviewPlaylistRow\":false,\"showPlaylistRow\":true,\"pagination\":{{\"first\":51,\"after\":{FormatNextPageToken(after)}}}}}}}";

    internal static string GetSoundsQuery(string genreId, string after)
        => $"{{\"query\":\"query Search($input:SearchInput!$pagination:SearchConnectionArgs$hasReleases:Boolean!$hasArtists:Boolean!$hasCollectors:Boolean!$hasPlaylists:Boolean!$releaseFilter:ReleaseSearchFilter$artistFilter:ArtistSearchFilter$playlistFilter:ShelfSearchFilter$collectorFilter:CollectorSearchFilter){{search(input:$input){{id releasesPaginated(pagination:$pagination filter:$releaseFilter)@include(if:$hasReleases){{edges{{node{{__typename track{{id}}id type title webappUri coverImage{{id url}}staticCoverImage{{id url}}artist{{id name soundHandle webappUri userId}}mintStartTimestamp quantityUpperBound quantityLowerBound supplyCutoffTimestamp finalQuantity externalUrl numSold isFirstPhaseCompleted totalSupply totalMinted chainId saleDetails{{soundSwapCollected soundSwapRaisedInWei primaryCollected primaryRaisedInWei totalVolume}}samBuyBufferBpsOverride samSellBufferBpsOverride}}}}pageInfo{{endCursor hasNextPage}}}}artistsPaginated(pagination:$pagination filter:$artistFilter)@include(if:$hasArtists){{edges{{node{{__typename id name webappUri user{{id publicAddress avatar{{id url dominantColor}}}}}}}}pageInfo{{endCursor hasNextPage}}}}collectors(pagination:$pagination filter:$collectorFilter)@include(if:$hasCollectors){{edges{{node{{__typename id username publicAddress webappUri avatar{{id url dominantColor}}}}}}pageInfo{{endCursor hasNextPage}}}}shelves(pagination:$pagination filter:$playlistFilter)@include(if:$hasPlaylists){{edges{{node{{__typename id releaseCount user{{id username publicAddress webappUri avatar{{id url}}}}likes trackIds type webappUri name playTimeInSeconds coverReleases{{id coverImage{{id url}}staticCoverImage{{id url}}}}coverImage{{id url}}previewReleases{{id release{{id coverImage{{id url}}staticCoverImage{{id url}}}}ownedGoldenEgg{{id goldenEggImage{{id url}}animatedGoldenEggImageOptimized{{id url}}}}}}}}}}pageInfo{{endCursor hasNextPage}}}}}}}}\",\"variables\":{{\"pagination\":{{\"after\":{FormatNextPageToken(after)},\"first\":51}},\"releaseFilter\":{{\"genres\":{FormatParameter(genreId, "[\"", "\"]")},\"locationIds\":null,\"releaseStatus\":null}},\"artistFilter\":null,\"playlistFilter\":null,\"collectorFilter\":null,\"input\":{{\"text\":null}},\"hasReleases\":true,\"hasArtists\":false,\"hasCollectors\":false,\"hasPlaylists\":false}}}}";

    /// <summary>
    /// Fetches a single minted release, with no pagination. Mind the argument order: trackSlug
    /// fills releaseSlug and authorSlug fills soundHandle, so swapping the call's arguments sends
    /// each slug to the other variable.
    /// </summary>
    internal static string GetTrackQuery(string trackSlug, string authorSlug)
        => $"{{\"query\":\"query ReleasePage($soundHandle:String!$releaseSlug:String!){{mintedRelease(soundHandle:$soundHandle releaseSlug:$releaseSlug){{id title titleSlug type externalUrl behindTheMusic webappUri numSold contractAddress isFirstPhaseCompleted artist{{id name soundHandle user{{id twitterHandle publicAddress webappUri username avatar{{id url}}artist{{id}}followerCount}}userId webappUri}}track{{id normalizedPeaks duration}}coverImage{{id url}}staticCoverImage{{id url}}draftId auctionContractType vipCoverImage{{id url}}contract{{id contractType contractAddress}}collectorsCount totalMinted saleDetails{{totalVolume soundSwapCollected soundSwapRaisedInWei primaryCollected primaryRaisedInWei}}mintStartTime mintStartTimestamp creditSplit{{id splitAddress creditAllocations{{id roles percent owner{{id artist{{id}}avatar{{id url}}username publicAddress webappUri}}}}}}chainId canCollectorsDownloadAudio goldenEggImage{{id url}}animatedGoldenEggImageOptimized{{id url}}eggGame{{id winningSerialNum nft{{id owner{{id username webappUri avatar{{id url}}publicAddress}}}}}}topNftsWithComment{{id serialNumber songSlot avatarUrl ownerPublicAddress ownerWebappUri ownerArtistName ownerUsername updatedAt ownerReleaseNftCount comment{{id message}}}}animatedCoverImage{{id url}}finalQuantity totalSupply samBuyBufferBpsOverride samSellBufferBpsOverride scheduleIds{{minterAddress mintIds}}quantity quantityUpperBound supplyCutoffTimestamp rewards{{id title description}}publicAffiliateFeePercent samConfig{{id affiliateFeePercent maxSupply buyFreezeTime affiliateFeeBPS artistFeeBPS basePrice goldenEggFeeBPS inflectionPoint inflectionPrice platformFeeBPS platformPerTxFlatFee}}publicAffiliateFeeBPS samAddress credits{{id publicAddress}}createdAt price openseaUrl marketPlaceUrl editionId gaCoverImage{{id url}}airdropCount quantityLowerBound}}}}\",\"variables\":{{\"soundHandle\":\"{authorSlug}\",\"releaseSlug\":\"{trackSlug}\"}}}}";

    /// <summary>
    /// Reads the current release chart, 14 ranks per page, each with its current rank, trending
    /// indicator and release details; after is the previous page's endCursor, or null for the first
    /// page.
    /// </summary>
    internal static string GetChartsViralSoundsQuery(string after) =>
        $"{{\"query\":\"query ReleaseChartQuery($pagination:ReleaseChartRankCursorConnectionArgs!){{currentReleaseChart{{id lastDayOfChartInclusive chartRanks(pagination:$pagination){{pageInfo{{hasNextPage endCursor}}edges{{node{{id release{{id title artist{{id name webappUri}}track{{id}}type webappUri staticCoverImage{{id url}}coverImage{{id url}}topCollectors{{user{{id avatar{{id url}}username publicAddress webappUri}}nftsCount}}finalQuantity supplyCutoffTimestamp isFirstPhaseCompleted mintStartTimestamp quantityLowerBound quantityUpperBound totalMinted}}trendingIndicator currentRank}}}}}}}}}}\",\"variables\":{{\"pagination\":{{\"first\":14,\"after\":{FormatNextPageToken(after)}}}}}}}";

    /// <summary>
    /// Pages the same way as the release chart (14 per page, cursor passed as after), but ranks
    /// playlists and selects each playlist's owner and preview releases.
    /// </summary>
    internal static string GetChartsViralPlaylistsQuery(string after) =>
        $"{{\"query\":\"query PlaylistChartQuery($pagination:PlaylistChartRankCursorConnectionArgs!){{currentPlaylistChart{{id lastDayOfChartInclusive chartRanks(pagination:$pagination){{pageInfo{{hasNextPage endCursor}}edges{{node{{id currentRank trendingIndicator playlist{{id numReferralPurchases name trackIds webappUri coverImage{{id url}}user{{id username webappUri}}type previewReleases{{id release{{id coverImage{{id url}}staticCoverImage{{id url}}}}ownedGoldenEgg{{id goldenEggImage{{id url}}animatedGoldenEggImageOptimized{{id url}}}}}}}}}}}}}}}}}}\",\"variables\":{{\"pagination\":{{\"first\":14,\"after\":{FormatNextPageToken(after)}}}}}}}";

    /// <summary>
    /// Lists upcoming drops, 16 per page, sorted by mintStartTime ascending and filtered to
    /// UPCOMING mint times and albums not yet revealed; unlike the other variable blocks, sort sits
    /// inside pagination.
    /// </summary>
    internal static string GetUpcomingDropsQuery(string after) =>
        $"{{\"query\":\"query UpcomingDropsPage($pagination:ReleasesCursorConnectionArgs$filter:ReleasesCursorFilterArgs){{releases(pagination:$pagination filter:$filter){{edges{{node{{id mintStartTime track{{id}}supplyCutoffTimestamp mintStartTimestamp coverImage{{id url}}type externalUrl title webappUri artist{{id name webappUri userId}}staticCoverImage{{id url}}}}}}pageInfo{{hasNextPage endCursor}}}}}}\",\"variables\":{{\"pagination\":{{\"first\":16,\"after\":{FormatNextPageToken(after)},\"sort\":{{\"mintStartTime\":\"ASC\"}}}},\"filter\":{{\"featuredStatus\":\"ALL\",\"mintTimeStatus\":[\"UPCOMING\"],\"releaseAlbumRevealStatus\":\"ONLY_NOT_REVEALED_ALBUMS\"}}}}}}";

    /// <summary>
    /// Wraps a value for splicing into the JSON text: a non-null value gets prefix and postfix
    /// around it, e.g. x with prefix [" and postfix "] gives ["x"], while null gives the bare
    /// literal null with no wrapping.
    /// </summary>
    private static string FormatParameter(string parameter, string prefix, string postfix)
        => parameter is not null ? prefix + parameter + postfix : "null";
    /// <summary>
    /// Turns a pagination cursor into a JSON value: abc becomes "abc" in quotes, and null becomes
    /// the literal null, which is what the queries send as after on the first page.
    /// </summary>
    private static string FormatNextPageToken(string token)
        => FormatParameter(token, "\"", "\"");
}
