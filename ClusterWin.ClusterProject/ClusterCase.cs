using System;
using System.Collections.Generic;
using System.Linq;

namespace ClusterWin.ClusterProject
{
    /// <summary>
    /// Provides external access to a clustering case.
    /// </summary>
    public class ClusterCase
    {
        #region Properties

        /// <summary>
        /// Gets the case's unique identifier.
        /// </summary>
        public string ID { get; private set; }

        /// <summary>
        /// Gets the clustering variables for the case.
        /// </summary>
        public double[] Variables { get; private set; }

        /// <summary>
        /// Gets the variable count for the current case.
        /// </summary>
        public int NumVariables { get { return Variables.Length; } }

        /// <summary>
        /// Gets or sets a specified variable.
        /// </summary>
        /// <param name="idx">Zero-based index.</param>
        /// <returns>
        /// Variable value at the specified index.
        /// </returns>
        public double this[int idx]
        {
            // No bounds check is done here, so an index outside 0 to NumVariables - 1 throws
            // IndexOutOfRangeException from the array.
            get { return Variables[idx]; }
            // This writes into the case's own array, so the change shows through Variables and
            // through every later read of this index.
            set { Variables[idx] = value; }
        }

        #endregion


        #region Construction

        private ClusterCase()
        {
            // creation is controlled through Create functions
        }

        /// <summary>
        /// Creates a public clustering case object.
        /// </summary>
        /// <param name="id">Reference identifier for the case.</param>
        /// <param name="vars">Clustering variables.</param>
        /// <returns>Created case object.</returns>
        public static ClusterCase Create(string id, IEnumerable<double> vars)
        {
            // The ID is copied and the sequence is turned into an array, so later changes to the
            // caller's collection do not reach the case; a null id or vars throws here.
            return new ClusterCase
            {
                ID = String.Copy(id),
                Variables = vars.ToArray()
            };
        }

        #endregion
    }
}
