/*
 * Runs a multi-pass calculation over report lines in groups. Each group gets a fresh context from
 * OnDataSetCalculInit, then OnDataSetCalculPass runs once per matching line per pass.
 * CalculOnSameContext groups the given list by level, detail level and detail key.
 * CalculOnLevelContext walks the child tree from the first line, treating each list of siblings on
 * its own. Both repeat the work for the column's main data index and for every extended info with
 * a non-negative data index.
 */
using VReport.Configuration;
using System.Collections.Generic;
using System.Data;


namespace VReport.ReportDatas 
{ 
    public abstract class DataSetCalcul<T> : DataSetCalcul 
    { 
        /// <summary>
        /// Returns the number of passes, and a context shared by all lines of one group; returning
        /// 0 skips the group.
        /// </summary>
        protected abstract int OnDataSetCalculInit(out T contextData); 
        protected abstract void OnDataSetCalculPass(DataSetLine dataLine, int dataStockIndex, T contextData, int noPass); 
        public DataSetCalcul(DataSet set, ColumnParameter column) : base(set, column) { } 
        public override void CalculOnSameContext(TemplateObjet.ProgressTraitment CalculTraitment, List<DataSetLine> publishingList) 
        { 
            _CalculOnSameContext(CalculTraitment, publishingList, _Column.DataStockIndex); 
            if (_Column.DetailsElement != null) 
            { 
                foreach (ColumnParameter.ExtendedInfo info in _Column.ExDataInfos) 
                { 
                    if (info.DataIndex >= 0) 
                        _CalculOnSameContext(CalculTraitment, publishingList, info.DataIndex); 
                } 
            } 
        } 
        private void _CalculOnSameContext(TemplateObjet.ProgressTraitment CalculTraitment, System.Collections.IEnumerable publishingList, int dataStockIndex) 
        { 
            //Par Détail, Par niveau 
            if (publishingList == null) 
                return; 
            // Levels and detail levels run from the highest number down to 0, and each combination
            // gets its own context.
            for (int niv = _Set._LevelsDef.Length; niv >= 0; niv--) 
            { 
                for (int det = _Set._DetailsDef.Length; det >= 0; det--) 
                { 
                    // Here det is above 0, and lines are matched on level, detail level and
                    // detail key.
                    if (det > 0)
                    {
                        // Detail keys come from the total level's detail lines at this detail
                        // level. Each such line starts its own group, and only lines with the same
                        // level, detail level and key take part.
                        foreach (DataSetLine line in _Set._TotalLevel.Details)
                        {
                            if (line.DetailLevel != det) continue;
                            object refKey = line.Key;
                            T UserData;
                            for (int noPass = 1, count = OnDataSetCalculInit(out UserData); noPass <= count; noPass++)
                            {
                                foreach (DataSetLine thisLine in publishingList)
                                {
                                    // Cancellation is checked on every line of every pass, not
                                    // only on matching lines.
                                    CalculTraitment.CancelCheck();
                                    object datas = thisLine.ColumnsDatas[dataStockIndex];
                                    if (thisLine.Level == niv && thisLine.DetailLevel == det && Equals(thisLine.Key, refKey))
                                        OnDataSetCalculPass(thisLine, dataStockIndex, UserData, noPass);

                                }
                            }
                        }

                    }
                    else
                    {
                        // At detail level 0 no key is compared, so all lines of this level with
                        // detail level 0 form one group.
                        T UserData;
                        for (int noPass = 1, count = OnDataSetCalculInit(out UserData); noPass <= count; noPass++)
                        {
                            foreach (DataSetLine thisLine in publishingList)
                            {
                                CalculTraitment.CancelCheck();

                                object datas = thisLine.ColumnsDatas[dataStockIndex];
                                if (thisLine.Level == niv && thisLine.DetailLevel == det && det == 0)
                                    OnDataSetCalculPass(thisLine, dataStockIndex, UserData, noPass);
                            }
                        }
                    }
                } 
            } 
        } 
        public override void CalculOnLevelContext(TemplateObjet.ProgressTraitment CalculTraitment, List<DataSetLine> publishingList) 
        { 
            if (publishingList == null || publishingList.Count < 1) 
                return; 

            // Only the first line is the starting point; the rest of the list is ignored, and
            // deeper lines are reached through Childs.
            _CalculOnLevelContext(CalculTraitment, new DataSetLine[] { publishingList[0] }, _Column.DataStockIndex);
            if (_Column.DetailsElement != null) 
            { 
                foreach (ColumnParameter.ExtendedInfo info in _Column.ExDataInfos) 
                { 
                    if (info.DataIndex >= 0) 
                        _CalculOnLevelContext(CalculTraitment, new DataSetLine[] { publishingList[0] }, info.DataIndex); 
                } 
            } 
        } 
        private void _CalculOnLevelContext(TemplateObjet.ProgressTraitment CalculTraitment, System.Collections.IEnumerable publishingList, int dataStockIndex) 
        { 
            if (publishingList == null) 
                return;

            // Lines of this list are calculated together first. Then each line's children are
            // handled as a separate list, recursively, so siblings may share a context but parents
            // and children never do.
            _CalculOnSameContext(CalculTraitment, publishingList, dataStockIndex); 
            foreach (DataSetLine subLine in publishingList) 
            { 
                if (subLine.Childs != null) 
                    _CalculOnLevelContext(CalculTraitment, subLine.Childs, dataStockIndex);
            } 
        } 
    } 
}
