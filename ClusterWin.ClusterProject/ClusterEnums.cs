namespace ClusterWin.ClusterProject
{
    /// <summary>
    /// Clustering methods. MinimumVariance and Partition are the older names of KMeans and Ensemble.
    /// </summary>
    public enum ClusterMethod
    {
        KMeans,
        Ensemble,
        Hierarchical,
        KMeans_MillerBlock,
        MinimumVariance = KMeans,
        Partition = Ensemble
    }

    /// <summary>
    /// Starting strategies of a k-means solution. The project settings use the upper-case names;
    /// ensemble runs use KMeansDistance/RandomPartition, KMeansDensity/Density and Hierarchical,
    /// which name the same values.
    /// </summary>
    public enum StartingStrategy
    {
        DISTANCE,
        DENSITY,
        HIERARCHICAL,
        MIXED,
        USER_SUPPLIED_GROUPS,
        USER_SUPPLIED_MEANS,
        KMeansDistance = DISTANCE,
        RandomPartition = DISTANCE,
        KMeansDensity = DENSITY,
        Density = DENSITY,
        Hierarchical = HIERARCHICAL
    }

    /// <summary>
    /// Linkage of hierarchical clustering; AverageLinkage and CompleteLinkage name the same values
    /// as Average and Complete.
    /// </summary>
    public enum HierarchicalLinkageMethod
    {
        Single,
        Average,
        Complete,
        AverageLinkage = Average,
        CompleteLinkage = Complete
    }
}
