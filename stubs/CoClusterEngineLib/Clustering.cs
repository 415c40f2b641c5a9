// Stand-in for the native cluster engine (CoClusterEngineLib): the clustering algorithms it runs
// (Euclidean k-means and its starts, hierarchical clustering, the agreement of two partitions).
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoClusterEngineLib
{
    public enum EngineStart { Distance, Density, Hierarchical, Mixed, UserSupplied }

    public enum EngineLinkage { Single, Average, Complete }

    /// <summary>
    /// Partitions are int arrays a case long: group 1 to k, or 0 for a case set aside. Groups are
    /// numbered in the order of their first case.
    /// </summary>
    public static class Clustering
    {
        private const int iMaxIterations = 100;

        public static double Distance(double[] adA, double[] adB)
        {
            double dSum = 0.0;
            for (int i = 0; i < adA.Length; i++)
                dSum += (adA[i] - adB[i]) * (adA[i] - adB[i]);
            return Math.Sqrt(dSum);
        }

        /// <summary>
        /// The mean of each group 1..k; an empty group's mean is zero.
        /// </summary>
        public static double[][] Means(double[][] adData, int[] aiGroups, int iNumGroups)
        {
            int iVars = adData.Length > 0 ? adData[0].Length : 0;
            double[][] adMeans = new double[iNumGroups][];
            int[] aiSizes = new int[iNumGroups];
            for (int g = 0; g < iNumGroups; g++)
                adMeans[g] = new double[iVars];
            for (int i = 0; i < adData.Length; i++)
            {
                if (aiGroups[i] <= 0)
                    continue;
                aiSizes[aiGroups[i] - 1]++;
                for (int v = 0; v < iVars; v++)
                    adMeans[aiGroups[i] - 1][v] += adData[i][v];
            }
            for (int g = 0; g < iNumGroups; g++)
                for (int v = 0; v < iVars && aiSizes[g] > 0; v++)
                    adMeans[g][v] /= aiSizes[g];
            return adMeans;
        }

        /// <summary>
        /// Lloyd's k-means from the given centres. Cases marked in abLeftOut (may be null) get
        /// group 0. A group left empty takes the case farthest from its own centre.
        /// </summary>
        public static int[] KMeans(double[][] adData, double[][] adStart, bool[] abLeftOut)
        {
            int iNumGroups = adStart.Length;
            double[][] adCentres = adStart.Select(a => (double[])a.Clone()).ToArray();
            int[] aiGroups = new int[adData.Length];
            for (int iIter = 0; iIter < iMaxIterations; iIter++)
            {
                bool bChanged = false;
                int[] aiSizes = new int[iNumGroups + 1];
                for (int i = 0; i < adData.Length; i++)
                {
                    int iGroup = (abLeftOut != null && abLeftOut[i]) ? 0 : Nearest(adData[i], adCentres) + 1;
                    bChanged |= iGroup != aiGroups[i];
                    aiGroups[i] = iGroup;
                    aiSizes[iGroup]++;
                }
                for (int g = 1; g <= iNumGroups; g++)
                {
                    if (aiSizes[g] > 0)
                        continue;
                    int iFar = -1;
                    double dFar = -1.0;
                    for (int i = 0; i < adData.Length; i++)
                    {
                        if (aiGroups[i] == 0 || aiSizes[aiGroups[i]] < 2)
                            continue;
                        double d = Distance(adData[i], adCentres[aiGroups[i] - 1]);
                        if (d > dFar)
                        {
                            dFar = d;
                            iFar = i;
                        }
                    }
                    if (iFar < 0)
                        break;
                    aiSizes[aiGroups[iFar]]--;
                    aiGroups[iFar] = g;
                    aiSizes[g]++;
                    bChanged = true;
                }
                if (!bChanged)
                    break;
                double[][] adMeans = Means(adData, aiGroups, iNumGroups);
                for (int g = 0; g < iNumGroups; g++)
                    if (aiSizes[g + 1] > 0)
                        adCentres[g] = adMeans[g];
            }
            return Renumber(aiGroups, iNumGroups);
        }

        /// <summary>
        /// Sets aside (group 0) each case farther from its group's mean than the mean of those
        /// distances plus dOutlierDistance standard deviations of them. Returns how many.
        /// </summary>
        public static int SetAsideOutliers(double[][] adData, int[] aiGroups, int iNumGroups, double dOutlierDistance)
        {
            double[][] adMeans = Means(adData, aiGroups, iNumGroups);
            List<int> lstCases = Enumerable.Range(0, adData.Length).Where(i => aiGroups[i] > 0).ToList();
            if (lstCases.Count < 2)
                return 0;
            double[] adDist = lstCases.Select(i => Distance(adData[i], adMeans[aiGroups[i] - 1])).ToArray();
            double dMean = adDist.Average();
            double dSD = Math.Sqrt(adDist.Sum(d => (d - dMean) * (d - dMean)) / (adDist.Length - 1));
            int iCount = 0;
            for (int j = 0; j < adDist.Length; j++)
            {
                if (dSD > 0.0 && adDist[j] > dMean + dOutlierDistance * dSD)
                {
                    aiGroups[lstCases[j]] = 0;
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// The centres a k-means replicate starts from.
        /// </summary>
        public static double[][] Start(double[][] adData, int iNumGroups, EngineStart start, Random rnd)
        {
            int[] aiCases;
            switch (start)
            {
                case EngineStart.Distance:
                    aiCases = DistanceStart(adData, iNumGroups, rnd);
                    break;
                case EngineStart.Density:
                    aiCases = DensityStart(adData, iNumGroups, rnd);
                    break;
                case EngineStart.Hierarchical:
                    return Means(adData, Hierarchical(adData, iNumGroups, EngineLinkage.Average), iNumGroups);
                default:
                    throw new ArgumentException("No start of its own for " + start + ".");
            }
            return aiCases.Select(i => (double[])adData[i].Clone()).ToArray();
        }

        /// <summary>
        /// A first case drawn at random, then each next the case farthest from those chosen.
        /// </summary>
        public static int[] DistanceStart(double[][] adData, int iNumGroups, Random rnd)
        {
            List<int> lstChosen = new List<int> { rnd.Next(adData.Length) };
            while (lstChosen.Count < iNumGroups)
                lstChosen.Add(Farthest(adData, lstChosen));
            return lstChosen.ToArray();
        }

        /// <summary>
        /// The cases with the most neighbours within half the median distance between cases, each
        /// farther than that from those chosen before (ties in random order); if too few are so
        /// far apart, the rest are taken farthest-first.
        /// </summary>
        public static int[] DensityStart(double[][] adData, int iNumGroups, Random rnd)
        {
            int n = adData.Length;
            List<double> lstDist = new List<double>();
            for (int i = 0; i < n; i++)
                for (int j = i + 1; j < n; j++)
                    lstDist.Add(Distance(adData[i], adData[j]));
            lstDist.Sort();
            double dRadius = lstDist.Count == 0 ? 0.0 : lstDist[lstDist.Count / 2] / 2.0;
            int[] aiCounts = new int[n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    if (i != j && Distance(adData[i], adData[j]) <= dRadius)
                        aiCounts[i]++;
            int[] aiOrder = Enumerable.Range(0, n).ToArray();
            for (int i = n - 1; i > 0; i--)
            {
                int j = rnd.Next(i + 1);
                int t = aiOrder[i];
                aiOrder[i] = aiOrder[j];
                aiOrder[j] = t;
            }
            List<int> lstChosen = new List<int>();
            foreach (int i in aiOrder.OrderByDescending(i => aiCounts[i]))
            {
                if (lstChosen.Count < iNumGroups && lstChosen.All(c => Distance(adData[i], adData[c]) > dRadius))
                    lstChosen.Add(i);
            }
            while (lstChosen.Count < iNumGroups)
                lstChosen.Add(Farthest(adData, lstChosen));
            return lstChosen.ToArray();
        }

        /// <summary>
        /// Agglomerative clustering on Euclidean distances, merged until iNumGroups are left.
        /// </summary>
        public static int[] Hierarchical(double[][] adData, int iNumGroups, EngineLinkage linkage)
        {
            int n = adData.Length;
            double[,] adDist = new double[n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    adDist[i, j] = Distance(adData[i], adData[j]);
            int[] aiSize = Enumerable.Repeat(1, n).ToArray();
            int[] aiOwner = Enumerable.Range(0, n).ToArray();
            bool[] abActive = Enumerable.Repeat(true, n).ToArray();
            for (int iLeft = n; iLeft > iNumGroups; iLeft--)
            {
                int a = -1, b = -1;
                double dMin = double.MaxValue;
                for (int i = 0; i < n; i++)
                    for (int j = i + 1; j < n; j++)
                        if (abActive[i] && abActive[j] && adDist[i, j] < dMin)
                        {
                            dMin = adDist[i, j];
                            a = i;
                            b = j;
                        }
                for (int m = 0; m < n; m++)
                {
                    if (!abActive[m] || m == a || m == b)
                        continue;
                    double d;
                    if (linkage == EngineLinkage.Single)
                        d = Math.Min(adDist[a, m], adDist[b, m]);
                    else if (linkage == EngineLinkage.Complete)
                        d = Math.Max(adDist[a, m], adDist[b, m]);
                    else
                        d = (aiSize[a] * adDist[a, m] + aiSize[b] * adDist[b, m]) / (aiSize[a] + aiSize[b]);
                    adDist[a, m] = adDist[m, a] = d;
                }
                aiSize[a] += aiSize[b];
                abActive[b] = false;
                for (int i = 0; i < n; i++)
                    if (aiOwner[i] == b)
                        aiOwner[i] = a;
            }
            return Renumber(aiOwner.Select(o => o + 1).ToArray(), n);
        }

        /// <summary>
        /// The share of cases (grouped in both) in matching groups, once the groups of the two
        /// partitions are paired one to one so that the most cases match.
        /// </summary>
        public static double Agreement(int[] aiA, int[] aiB)
        {
            int m = Math.Max(Math.Max(aiA.Max(), aiB.Max()), 1);
            double[,] adTable = new double[m, m];
            int iCases = 0;
            for (int i = 0; i < aiA.Length; i++)
            {
                if (aiA[i] > 0 && aiB[i] > 0)
                {
                    adTable[aiA[i] - 1, aiB[i] - 1]++;
                    iCases++;
                }
            }
            return iCases == 0 ? 0.0 : MaxAssignment(adTable, m) / iCases;
        }

        /// <summary>
        /// One 0/1 column for each group of each member: the cases described by their memberships.
        /// </summary>
        public static double[][] Indicators(IList<EngineSolution> lstMembers, int iCases)
        {
            int iColumns = lstMembers.Sum(s => s.NumGroups);
            double[][] adRows = new double[iCases][];
            for (int i = 0; i < iCases; i++)
            {
                adRows[i] = new double[iColumns];
                int iOffset = 0;
                foreach (EngineSolution member in lstMembers)
                {
                    if (member.Groups[i] > 0)
                        adRows[i][iOffset + member.Groups[i] - 1] = 1.0;
                    iOffset += member.NumGroups;
                }
            }
            return adRows;
        }

        #region Support

        private static int Nearest(double[] adCase, double[][] adCentres)
        {
            int iBest = 0;
            double dBest = double.MaxValue;
            for (int g = 0; g < adCentres.Length; g++)
            {
                double d = Distance(adCase, adCentres[g]);
                if (d < dBest)
                {
                    dBest = d;
                    iBest = g;
                }
            }
            return iBest;
        }

        private static int Farthest(double[][] adData, List<int> lstChosen)
        {
            int iBest = 0;
            double dBest = -1.0;
            for (int i = 0; i < adData.Length; i++)
            {
                double d = lstChosen.Min(c => Distance(adData[i], adData[c]));
                if (d > dBest)
                {
                    dBest = d;
                    iBest = i;
                }
            }
            return iBest;
        }

        /// <summary>
        /// Renumbers groups 1..k in the order of their first case; 0 stays 0.
        /// </summary>
        private static int[] Renumber(int[] aiGroups, int iNumGroups)
        {
            int[] aiMap = new int[iNumGroups + 1];
            int iNext = 1;
            foreach (int g in aiGroups)
                if (g > 0 && aiMap[g] == 0)
                    aiMap[g] = iNext++;
            for (int g = 1; g <= iNumGroups; g++)
                if (aiMap[g] == 0)
                    aiMap[g] = iNext++;
            return aiGroups.Select(g => aiMap[g]).ToArray();
        }

        /// <summary>
        /// The largest sum of table cells with one cell in each row and column (Hungarian method).
        /// </summary>
        private static double MaxAssignment(double[,] adTable, int m)
        {
            double[] adU = new double[m + 1], adV = new double[m + 1];
            int[] aiP = new int[m + 1], aiWay = new int[m + 1];
            for (int i = 1; i <= m; i++)
            {
                aiP[0] = i;
                int j0 = 0;
                double[] adMin = Enumerable.Repeat(double.MaxValue, m + 1).ToArray();
                bool[] abUsed = new bool[m + 1];
                do
                {
                    abUsed[j0] = true;
                    int i0 = aiP[j0], j1 = 0;
                    double dDelta = double.MaxValue;
                    for (int j = 1; j <= m; j++)
                    {
                        if (abUsed[j])
                            continue;
                        double dCur = -adTable[i0 - 1, j - 1] - adU[i0] - adV[j];
                        if (dCur < adMin[j])
                        {
                            adMin[j] = dCur;
                            aiWay[j] = j0;
                        }
                        if (adMin[j] < dDelta)
                        {
                            dDelta = adMin[j];
                            j1 = j;
                        }
                    }
                    for (int j = 0; j <= m; j++)
                    {
                        if (abUsed[j])
                        {
                            adU[aiP[j]] += dDelta;
                            adV[j] -= dDelta;
                        }
                        else
                            adMin[j] -= dDelta;
                    }
                    j0 = j1;
                } while (aiP[j0] != 0);
                do
                {
                    int j1 = aiWay[j0];
                    aiP[j0] = aiP[j1];
                    j0 = j1;
                } while (j0 != 0);
            }
            double dSum = 0.0;
            for (int j = 1; j <= m; j++)
                dSum += adTable[aiP[j] - 1, j - 1];
            return dSum;
        }

        #endregion
    }
}
