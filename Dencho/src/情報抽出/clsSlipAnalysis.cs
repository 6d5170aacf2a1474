/*
 * Extracts one value per item named in the static condition table m_ConditionsForFindItems (種別,
 * 金額, 日付 and others) from the text of a receipt or business form. Every method reads that table,
 * and AddItem extends it. The text is split into lines and scanned three ways: keyword hits, regex
 * pattern hits filtered by excluded regexes, and excluded-keyword hits, each tagged with a 1-based
 * line and a tab-based column. OrganizeKeyWordPattern folds pattern hits into one row per item and
 * cleaned text, attaching the nearest best-ranked keyword, an excluded keyword and a score where
 * lower is better. AnalyzeVoucher keeps one row per item by that item's Priority rules and returns
 * a one-row table with a column per item and a count of filled columns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;
using Priority = 情報抽出.clsConditionsForFindItems.Priority;

namespace 情報抽出
{
    // 主にレシート(伝票)からの情報抽出を行う

    public static class clsSlipAnalysis
    {
        /// <summary>
        /// Mirrors clsConditionsForFindItems.Parameter member for member, and the static AddItem
        /// below translates each value to its counterpart.
        /// </summary>
        public enum Parameter
        {
            // キーワード
            KeyWord,
            // キーパターン
            KeyPattern,
            // 除外キーワード
            ExcludedKeyword,
            // 除外パターン
            ExcludedKeyPattern,
            // 不要パターン
            UnnecessaryPattern,
            // 優先比較方
            PriorityComparisonMethod
        }
        /// <summary>
        /// 検索条件を追加する
        /// </summary>
        /// <param name="strContents">内容の項目</param>
        /// <param name="parameter">パラメータ名</param>
        /// <param name="strValue">検索文字列</param>
        /// <returns>追加できた場合はtrue、できなかった場合はfalse</returns>
        public static bool AddItem(string strContents, clsSlipAnalysis.Parameter parameter, string strValue)
        {
            // Stays false when no field matches strContents or the parameter has no case below.
            bool b_ret = false;

            // Every condition whose Contents equals strContents receives the value. The additions
            // go into the shared static table, so they last for the life of the process and change
            // every later search for that item.
            for (int i = 0; i < m_ConditionsForFindItems.Length; i++)
            {
                // 内容が同じのパラメータに対処する
                if (m_ConditionsForFindItems[i].Contents != strContents)
                {
                    continue;
                }

                switch (parameter)
                {
                    case Parameter.KeyWord:

                        m_ConditionsForFindItems[i].AddItem(clsConditionsForFindItems.Parameter.KeyWord, strValue);

                        break;
                    case Parameter.KeyPattern:

                        m_ConditionsForFindItems[i].AddItem(clsConditionsForFindItems.Parameter.KeyPattern, strValue);

                        break;
                    case Parameter.ExcludedKeyword:

                        m_ConditionsForFindItems[i].AddItem(clsConditionsForFindItems.Parameter.ExcludedKeyword, strValue);

                        break;
                    case Parameter.ExcludedKeyPattern:

                        m_ConditionsForFindItems[i].AddItem(clsConditionsForFindItems.Parameter.ExcludedKeyPattern, strValue);

                        break;
                    case Parameter.UnnecessaryPattern:

                        m_ConditionsForFindItems[i].AddItem(clsConditionsForFindItems.Parameter.UnnecessaryPattern, strValue);
                        break;
                }
                // Set for each matching condition. PriorityComparisonMethod has no case above, so
                // it reports false even when a condition matched.
                b_ret = parameter != Parameter.PriorityComparisonMethod;
            }

            return b_ret;
        }
        /// <summary>
        /// キーワードを探す
        /// </summary>
        /// <param name="strLines">ファイルの内容</param>
        /// <returns>キーワードが出現したデータテーブル</returns>
        public static DataTable SearchKeyWords(string strLines)
        {
            // Produces one row per line, item and keyword where the keyword occurs. IndexOf finds
            // only the first occurrence, so a keyword repeated on a line yields one row. A keyword
            // inside another keyword also hits: on "合計 1,000" both 合計 and 計 of 金額 are recorded.
            DataTable dt = new DataTable();
            dt.Columns.Add("項目", typeof(string));
            dt.Columns.Add("行数", typeof(UInt32));
            dt.Columns.Add("列数", typeof(UInt32));
            dt.Columns.Add("キーワード", typeof(string));

            // Regex.Split on Environment.NewLine breaks only on that exact sequence, so text with
            // another line ending stays one line. An empty input yields a single empty line and no
            // hits.
            string[] lines = Regex.Split(strLines, Environment.NewLine);
            for (int i = 0; i < lines.Length; i++)
            {
                for (int j = 0; j < m_ConditionsForFindItems.Length; j++)
                {
                    for (int k = 0; k < m_ConditionsForFindItems[j].SearchKeyWord.Length; k++)
                    {
                        string strContents = m_ConditionsForFindItems[j].Contents;
                        string strKeyWord = m_ConditionsForFindItems[j].SearchKeyWord[k];
                        int index = lines[i].IndexOf(strKeyWord);
                        if (index < 0)
                        {
                            continue;
                        }
                        DataRow dr = dt.NewRow();
                        dr["項目"] = strContents;
                        dr["行数"] = i + 1;
                        // The column is the number of tabs before the hit plus one, the
                        // tab-separated field number rather than a character offset. In
                        // "日付\t領収金額\t1000", 領収金額 starts at index 3, the prefix "日付\t" holds one
                        // tab, so the column is 2.
                        dr["列数"] = lines[i].Substring(0, index).Length - lines[i].Substring(0, index).Replace("\t", "").Length + 1;
                        dr["キーワード"] = strKeyWord;
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// パターンマッチを探す
        /// </summary>
        /// <param name="strLines">ファイルの内容</param>
        /// <returns>パターンマッチを探す</returns>
        public static DataTable SearchKeyPattern(string strLines)
        {
            // Uses the same row layout as SearchKeyWords, but Regex.Matches gives every
            // non-overlapping hit on a line its own row. The stored キーパターン is the raw matched
            // text, and cleaning happens later in OrganizeKeyWordPattern. A pattern that is not a
            // valid regex makes Regex throw an ArgumentException here.
            DataTable dt = new DataTable();
            dt.Columns.Add("項目", typeof(string));
            dt.Columns.Add("行数", typeof(UInt32));
            dt.Columns.Add("列数", typeof(UInt32));
            dt.Columns.Add("キーパターン", typeof(string));

            string[] lines = Regex.Split(strLines, Environment.NewLine);
            for (int i = 0; i < lines.Length; i++)
            {
                for (int j = 0; j < m_ConditionsForFindItems.Length; j++)
                {
                    for (int k = 0; k < m_ConditionsForFindItems[j].SearchKeyPattern.Length; k++)
                    {
                        string strContents = m_ConditionsForFindItems[j].Contents;
                        string strKeyPattern = m_ConditionsForFindItems[j].SearchKeyPattern[k];
                        MatchCollection matches= Regex.Matches(lines[i], strKeyPattern);
                        foreach (Match match in matches)
                        {
                            // A hit is dropped when an excluded regex of the same item matches
                            // inside it. For 取引相手, the hit "お客様" is removed by ".*客\s*様".
                            if (MatchExcludedPattern(strContents, match.Value))
                            {
                                continue;
                            }
                            // Each hit takes the column of its own position on the line.
                            int index = match.Index;
                            string strCol=lines[i].Substring(0, index);
                            DataRow dr = dt.NewRow();
                            dr["項目"] = strContents;
                            dr["行数"] = i + 1;
                            dr["列数"] = strCol.Length - strCol.Replace("\t", "").Length + 1;
                            dr["キーパターン"] = match.Value;
                            dt.Rows.Add(dr);
                        }

                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Returns true when any ExcludedPattern regex of a condition with this Contents finds a
        /// match anywhere in the given text, which is matched text rather than a regex. The search
        /// is unanchored unless the regex anchors itself, as ".*仕\s*様$" does at the end. An item
        /// with no excluded regexes never rejects a hit.
        /// </summary>
        private static bool MatchExcludedPattern(string contents,string pattern)
        {
            bool b_ret = false;
            for (int i = 0; i < m_ConditionsForFindItems.Length; i++)
            {
                // 内容が同じのパラメータに対処する
                if (contents != m_ConditionsForFindItems[i].Contents)
                {
                    continue;
                }
                for (int j = 0;j<m_ConditionsForFindItems[i].ExcludedPattern.Length;j++)
                {
                    if(Regex.IsMatch(pattern, m_ConditionsForFindItems[i].ExcludedPattern[j]))
                    {
                        b_ret = true;
                        break;
                    }
                }
            }
            return b_ret;
        }
        /// <summary>
        /// 除外キーワードを探す
        /// </summary>
        /// <param name="strLines">ファイルの内容</param>
        /// <returns>除外キーワードが出現したデータテーブル</returns>
        public static DataTable SearchExcludedKeyWords(string strLines)
        {
            // Runs the same scan as SearchKeyWords over the ExcludedKeyWord lists, under the same
            // column name キーワード, which lets GetKeyword read either table. For 金額, "%" is an
            // excluded keyword, so any line holding a percent sign yields a row.
            DataTable dt = new DataTable();
            dt.Columns.Add("項目", typeof(string));
            dt.Columns.Add("行数", typeof(UInt32));
            dt.Columns.Add("列数", typeof(UInt32));
            dt.Columns.Add("キーワード", typeof(string));

            string[] lines = Regex.Split(strLines, Environment.NewLine);
            for (int i = 0; i < lines.Length; i++)
            {
                for (int j = 0; j < m_ConditionsForFindItems.Length; j++)
                {
                    for (int k = 0; k < m_ConditionsForFindItems[j].ExcludedKeyWord.Length; k++)
                    {
                        string strContents = m_ConditionsForFindItems[j].Contents;
                        string strKeyWord = m_ConditionsForFindItems[j].ExcludedKeyWord[k];
                        int index = lines[i].IndexOf(strKeyWord);
                        if (index < 0)
                        {
                            continue;
                        }
                        DataRow dr = dt.NewRow();
                        dr["項目"] = strContents;
                        dr["行数"] = i + 1;
                        dr["列数"] = lines[i].Substring(0, index).Length - lines[i].Substring(0, index).Replace("\t", "").Length + 1;
                        dr["キーワード"] = strKeyWord;
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// キーワードとキーワードパターンを割り当てる
        /// </summary>
        /// <param name="strLines">ファイルの内容</param>
        /// <returns>整理されたデータテーブル</returns>
        public static DataTable OrganizeKeyWordPattern(string strLines)
        {
            // Runs the three scans on the same text and merges them. AnalyzeVoucher(string)
            // repeats these steps before choosing.
            DataTable dtKeyWord = SearchKeyWords(strLines);
            DataTable dtKeyPattern = SearchKeyPattern(strLines);
            DataTable dtExcludedKeyWord = SearchExcludedKeyWords(strLines);
            return OrganizeKeyWordPattern(dtKeyPattern, dtKeyWord, dtExcludedKeyWord);
        }
        /// <summary>
        /// キーワードとキーワードパターンを割り当てる
        /// </summary>
        /// <param name="dtKeyPattern">探したキー</param>
        /// <param name="dtKeyWord">探したキーワード</param>
        /// <returns>整理されたデータテーブル</returns>
        public static DataTable OrganizeKeyWordPattern(DataTable dtKeyPattern, DataTable dtKeyWord, DataTable dtExcludedKeyWords)
        {
            // Builds one row per item and cleaned pattern text. The outer loop follows the order
            // of m_ConditionsForFindItems, so rows come out grouped by item in table order, and
            // pattern rows whose 項目 names no condition are ignored. 総合点 stays empty until every
            // hit has been merged.
            DataTable dt = new DataTable();
            dt.Columns.Add("項目", typeof(string));
            dt.Columns.Add("キーパターン", typeof(string));
            dt.Columns.Add("キーワード", typeof(string));
            dt.Columns.Add("キーワード距離", typeof(UInt32));
            dt.Columns.Add("除外キーワード", typeof(string));
            dt.Columns.Add("除外キーワード距離", typeof(UInt32));
            dt.Columns.Add("総合点", typeof(UInt32));
            dt.Columns.Add("カウント", typeof(UInt32));
            dt.Columns.Add("行番号上", typeof(UInt32));
            dt.Columns.Add("列番号上", typeof(UInt32));
            dt.Columns.Add("行番号下", typeof(UInt32));
            dt.Columns.Add("列番号下", typeof(UInt32));
            foreach (clsConditionsForFindItems condition in m_ConditionsForFindItems)
            {
                string strContents = condition.Contents;
                foreach (DataRow drKeyPattern in dtKeyPattern.Rows)
                {
                    if (strContents != drKeyPattern["項目"].ToString())
                    {
                        continue;
                    }
                    // Hits that clean to the same text merge into one row. For 金額, "￥1,234" and
                    // "1,234円" both become "1234" once "[^0-9]" is stripped, giving one row with
                    // カウント 2.
                    string strKeyPattern = RemoveUnnecessaryPattern(strContents, drKeyPattern["キーパターン"].ToString());
                    UInt32 iRowNum = (UInt32)drKeyPattern["行数"];
                    UInt32 iColNum = (UInt32)drKeyPattern["列数"];
                    int iIndex = 0;
                    // Linear search for an existing row with this item and text. iIndex equals
                    // Rows.Count when there is none, which selects the branch that creates the
                    // row.
                    for (iIndex = 0; iIndex < dt.Rows.Count; iIndex++)
                    {
                        if (strContents == dt.Rows[iIndex]["項目"].ToString() && strKeyPattern == dt.Rows[iIndex]["キーパターン"].ToString())
                        {

                            break;
                        }
                    }
                    if (iIndex < dt.Rows.Count)
                    {
                        // 行数と列数と項目から一番近いキーワードを探す
                        string keyword = "";
                        // These starting values are what GetKeyword returns when nothing is in
                        // reach. An empty keyword ranks 100 and scores a flat 100, and an excluded
                        // distance of 10 or more adds nothing in CalcTotalPoint.
                        UInt32 dist1 = 100;
                        GetKeyword(ref keyword, ref dist1, dtKeyWord, strContents, iRowNum, iColNum);
                        // 行数と列数と項目から除外キーワードを探す
                        string keyword2 = "";
                        UInt32 dist2 = 10;
                        GetKeyword(ref keyword2, ref dist2, dtExcludedKeyWords, strContents, iRowNum, iColNum);

                        // The stored keyword is replaced only by one with a lower index in the
                        // item's SearchKeyWord list. An empty stored keyword ranks 100, so the
                        // first real keyword replaces it, bringing its distance along even when
                        // that distance is larger. For 金額, a stored 計 (index 2) gives way to 合計
                        // (index 1).
                        if (CompareKeywordPriority(strContents, dt.Rows[iIndex]["キーワード"].ToString(), keyword) > 0)
                        {
                            dt.Rows[iIndex]["キーワード"] = keyword;
                            dt.Rows[iIndex]["キーワード距離"] = dist1;
                        }
                        // Applies the same rule to the excluded keyword, ranked by its index in
                        // ExcludedKeyWord. A found excluded keyword is replaced only by a
                        // lower-index one, never by an empty result.
                        if (GetExcludedKeywordPriority(strContents, dt.Rows[iIndex]["除外キーワード"].ToString()) > GetExcludedKeywordPriority(strContents, keyword2))
                        {
                            dt.Rows[iIndex]["除外キーワード"] = keyword2;
                            dt.Rows[iIndex]["除外キーワード距離"] = dist2;
                        }

                        // 行番号上 and 行番号下 track the first and last lines where this text was seen,
                        // each with the column of the hit that set it. These fields feed
                        // LineNumOrderAsc and LineNumOrderDesc.
                        if ((UInt32)dt.Rows[iIndex]["行番号上"] > iRowNum)
                        {
                            dt.Rows[iIndex]["行番号上"] = iRowNum;
                            dt.Rows[iIndex]["列番号上"] = iColNum;
                        }
                        if ((UInt32)dt.Rows[iIndex]["行番号下"] < iRowNum)
                        {
                            dt.Rows[iIndex]["行番号下"] = iRowNum;
                            dt.Rows[iIndex]["列番号下"] = iColNum;
                        }
                        dt.Rows[iIndex]["カウント"] = (UInt32)dt.Rows[iIndex]["カウント"] + 1;
                    }
                    else
                    {
                        DataRow dr = dt.NewRow();
                        string keyword = "";
                        UInt32 dist1 = 100;
                        GetKeyword(ref keyword, ref dist1, dtKeyWord, strContents, iRowNum, iColNum);
                        string keyword2 = "";
                        // A new row with no excluded keyword in reach keeps distance 100 rather
                        // than the 10 used when merging. Both are 10 or more, so CalcTotalPoint
                        // skips the penalty either way.
                        UInt32 dist2 = 100;
                        GetKeyword(ref keyword2, ref dist2, dtExcludedKeyWords, strContents, iRowNum, iColNum);
                        dr["項目"] = strContents;
                        dr["キーパターン"] = strKeyPattern;
                        dr["キーワード"] = keyword;
                        dr["キーワード距離"] = dist1;
                        dr["除外キーワード"] = keyword2;
                        dr["除外キーワード距離"] = dist2;
                        dr["カウント"] = 1;
                        dr["行番号上"] = iRowNum;
                        dr["列番号上"] = iColNum;
                        dr["行番号下"] = iRowNum;
                        dr["列番号下"] = iColNum;
                        dt.Rows.Add(dr);
                    }
                }
            }
            // Scoring waits until every hit is merged, because a later hit can still change a
            // row's keyword, distance or excluded keyword.
            foreach (DataRow drOrganize in dt.Rows)
            {
                UInt32 totalPoint = CalcTotalPoint(drOrganize);
                drOrganize["総合点"] = totalPoint;
            }
            return dt;
        }
        /// <summary>
        /// Finds the best keyword near the hit at (iRowNum, iColNum) among this item's rows in
        /// dtKeyWord, using the ref parameters as the running best. A row on another line counts
        /// only when CalcDistance is at most 10, while a row on the same line always counts. The
        /// first candidate is taken while keyword is empty, and later ones must rank ahead to
        /// replace it. Callers pass an empty keyword, and distance comes back unchanged when
        /// nothing qualifies.
        /// </summary>
        private static void GetKeyword(ref string keyword, ref UInt32 distance, DataTable dtKeyWord, string strContents, UInt32 iRowNum, UInt32 iColNum)
        {
            foreach (DataRow drKeyWord in dtKeyWord.Rows)
            {
                string keyword_Item = (string)drKeyWord["項目"];
                UInt32 rowNumKeyword = (UInt32)drKeyWord["行数"];
                UInt32 colNumKeyword = (UInt32)drKeyWord["列数"];
                string keyword_Word = drKeyWord["キーワード"].ToString();
                if (strContents != keyword_Item)
                {
                    continue;
                }
                else if (iRowNum != rowNumKeyword && CalcDistance(rowNumKeyword, iRowNum, colNumKeyword, iColNum) > 10)
                {
                    continue;
                }
                else if (keyword == "")
                {
                    keyword = keyword_Word;
                    distance = CalcDistance(rowNumKeyword, iRowNum, colNumKeyword, iColNum);
                }
                else if (CompareKeywordPriority(strContents, keyword, keyword_Word) > 0)
                {
                    // Ranks come from SearchKeyWord even when dtKeyWord holds excluded-keyword
                    // hits. Excluded words that are not search keywords all rank 100 and compare
                    // equal, so the first one found is kept.
                    keyword = keyword_Word;
                    distance = CalcDistance(rowNumKeyword, iRowNum, colNumKeyword, iColNum);
                }
                else if (keyword == keyword_Word && distance > CalcDistance(rowNumKeyword, iRowNum, colNumKeyword, iColNum))
                {
                    // A repeat of the current keyword can only shorten the distance. A different
                    // keyword of equal rank is ignored, so the earliest of equally ranked keywords
                    // stays.
                    distance = CalcDistance(rowNumKeyword, iRowNum, colNumKeyword, iColNum);
                }
            }
        }
        /// <summary>
        /// Deletes every match of the item's UnnecessaryPattern regexes, in list order, then trims
        /// the ends. For 取引相手, "ABC商事 御中" loses 御中 and the trailing space, leaving "ABC商事". Items
        /// without such patterns are only trimmed.
        /// </summary>
        private static string RemoveUnnecessaryPattern(string contents, string pattern)
        {
            string strPattern = pattern;
            // 不要なパターン置換
            for (int i = 0; i < m_ConditionsForFindItems.Length; i++)
            {
                // 内容が同じのパラメータに対処する
                if (contents != m_ConditionsForFindItems[i].Contents)
                {
                    continue;
                }
                for (int j = 0; j < m_ConditionsForFindItems[i].UnnecessaryPattern.Length; j++)
                {
                    strPattern = Regex.Replace(strPattern, m_ConditionsForFindItems[i].UnnecessaryPattern[j], "");
                }
            }
            return strPattern.Trim();
        }

        /// <summary>
        /// Returns a squared distance between a keyword at line x1, column y1 and a hit at line x2,
        /// column y2, with the column difference shifted by 3. A keyword three fields left of the
        /// hit on the same line therefore scores 0. The UInt32 differences cast to int give signed
        /// values under default unchecked arithmetic, so 4u − 5u becomes −1. One line above in the
        /// same column gives 1 + 9 = 10, still within GetKeyword's limit, and one line above and
        /// one field left gives 1 + 4 = 5. Two lines above in the same column gives 4 + 9 = 13, out
        /// of range.
        /// </summary>
        private static UInt32 CalcDistance(UInt32 x1, UInt32 x2, UInt32 y1, UInt32 y2)
        {
            UInt32 dist = 0;
            int xdiff = (int)(x1 - x2);
            int ydiff = (int)(y1 - y2);
            double distd = Math.Pow(xdiff, 2) + Math.Pow(ydiff + 3, 2);
            dist = (UInt32)distd;
            return dist;
        }

        /// <summary>
        /// Scores an organized row for the TotalPoint rule, where AnalyzeVoucher keeps the smaller
        /// value. The score is a keyword term plus a penalty when an excluded keyword sits close.
        /// </summary>
        private static UInt32 CalcTotalPoint(DataRow drOrganize)
        {
            UInt32 totalPoint = 0;
            string strContents = (string)drOrganize["項目"];
            string strKeyPattern = (string)drOrganize["キーパターン"];
            UInt32 keyPatternPriority = (UInt32)GetKeypatternPriority(strContents, strKeyPattern);
            string strKeyword1 = (string)drOrganize["キーワード"];
            UInt32 keywordDist = (UInt32)drOrganize["キーワード距離"];
            UInt32 keywordPriority = (UInt32)GetKeywordPriority(strContents, strKeyword1);
            string strKeyword2 = (string)drOrganize["除外キーワード"];
            UInt32 excludedKeywordDist = (UInt32)drOrganize["除外キーワード距離"];
            UInt32 excludedKeywordPriority = (UInt32)GetExcludedKeywordPriority(strContents, strKeyword2);
            // The excluded-keyword term is added only when an excluded keyword was found, meaning
            // its index is below 10, within a distance of 10; on the same line GetKeyword lets
            // farther keywords through, and those add nothing.
            if (excludedKeywordPriority < 10 && excludedKeywordDist < 10)
            {
                // The penalty grows as the excluded keyword ranks higher and sits closer. Index 0
                // at distance 0 adds 10 × 10 × 10 = 1000.
                totalPoint += 10 * (10 - excludedKeywordPriority) * (10 - excludedKeywordDist);
            }
            // A keyword at index k and distance d adds (k + 1)(d + 1), and any index of 10 or
            // more, including 100 for none, adds a flat 100. For 金額 with 合計 (index 1) at distance
            // 4 the term is 2 × 5 = 10. Adding 内訳 (excluded index 0) at distance 4 gives 10 × 10 ×
            // 6 + 10 = 610.
            if (keywordPriority < 10)
            {
                totalPoint += (keywordPriority + 1) * (keywordDist + 1);
            }
            else
            {
                totalPoint += 100;
            }
            return totalPoint;
        }

        /// <summary>
        /// Concatenates two organized tables into a copy of dt1's columns, ordered by item as in
        /// m_ConditionsForFindItems, with dt1 rows before dt2 rows within an item. This keeps the
        /// grouping that OrganizeKeyWordPattern produces. Rows whose 項目 names no item are dropped,
        /// equal texts are not merged, and dt2 needs dt1's column layout for the ItemArray copy.
        /// </summary>
        public static DataTable MergeOrganizeTable(DataTable dt1, DataTable dt2)
        {
            DataTable dt = dt1.Clone();
            foreach (clsConditionsForFindItems condition in m_ConditionsForFindItems)
            {
                string strContents = condition.Contents;

                foreach (DataRow dr1 in dt1.Rows)
                {
                    // 内容が同じの行を追加する
                    if (strContents != dr1["項目"].ToString())
                    {
                        continue;
                    }

                    DataRow dr = dt.NewRow();
                    dr.ItemArray = dr1.ItemArray;
                    dt.Rows.Add(dr);
                }

                foreach (DataRow dr2 in dt2.Rows)
                {
                    // 内容が同じの行を追加する
                    if (strContents != dr2["項目"].ToString())
                    {
                        continue;
                    }

                    DataRow dr = dt.NewRow();
                    dr.ItemArray = dr2.ItemArray;
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }
        /// <summary>
        /// 伝票分析
        /// </summary>
        /// <param name="strLines">行毎に分割した文書</param>
        /// <returns>伝票から情報抽出日たテーブル</returns>
        public static DataTable AnalyzeVoucher(string strLines)
        {
            // Runs the whole path from raw text to the one-row result, the same as passing
            // OrganizeKeyWordPattern(strLines) to the table overload.
            DataTable dtKeyWord = SearchKeyWords(strLines);
            DataTable dtKeyPattern = SearchKeyPattern(strLines);
            DataTable dtExcludedKeyWord = SearchExcludedKeyWords(strLines);
            DataTable dt = OrganizeKeyWordPattern(dtKeyPattern, dtKeyWord, dtExcludedKeyWord);
            return AnalyzeVoucher(dt);
        }
        /// <summary>
        /// 伝票分析
        /// </summary>
        /// <param name="dtOrganize">整理されたデータテーブル</param>
        /// <returns>伝票から情報抽出日たテーブル</returns>
        public static DataTable AnalyzeVoucher(DataTable dtOrganize)
        {
            // 各要因に従って、項目を特定していく
            DataTable dt =dtOrganize.Clone();
            // dt holds at most one chosen row per item, and its rows are what the duplicate checks
            // search. When dtOrganize comes grouped in table order, 会社名 candidates are therefore
            // checked against text already chosen for 取引相手 and the other items before it.
            foreach (DataRow dr in dtOrganize.Rows)
            {
                string strContents = dr["項目"].ToString();
                string strKeyPattern = dr["キーパターン"].ToString();
                Priority[] priorityAry = new Priority[] { };
                // 項目の優先検索要因を取得
                for (int i = 0; i < m_ConditionsForFindItems.Length; i++)
                {
                    if (strContents != m_ConditionsForFindItems[i].Contents)
                    {
                        continue;
                    }
                    // Only the first condition with this Contents supplies the rules. An item
                    // without a condition gets an empty list, so its first row is kept and never
                    // replaced.
                    priorityAry = m_ConditionsForFindItems[i].PriorityComparisonMethod;
                    break;
                }

                // 全項目から同項目を探す
                int iIndex;
                for (iIndex = 0; iIndex < dt.Rows.Count; iIndex++)
                {
                    if (dt.Rows[iIndex]["項目"].ToString() != strContents)
                    {
                        continue;
                    }
                    break;
                }

                // 項目がない場合は、追加
                if (iIndex == dt.Rows.Count)
                {
                    // 重複判定をあらかじめ実施しておく
                    bool b_duplicate = false;
                    // An item's first row is added unless the item uses NotDuplicate and its text
                    // is already contained in a chosen row. A rejected row leaves the item without
                    // a row, so the next candidate is again treated as the first.
                    foreach (Priority pri in priorityAry)
                    {
                        if (pri == Priority.NotDuplicate)
                        {
                            b_duplicate = true;
                        }
                    }
                    DataRow new_dr = dt.NewRow();
                    new_dr.ItemArray = dr.ItemArray;
                    if (b_duplicate == true)
                    {
                        if (CheckDupulicate(dt, strKeyPattern))
                        {
                            dt.Rows.Add(new_dr);
                        }
                    }
                    else
                    {
                        dt.Rows.Add(new_dr);
                    }
                    continue;
                }
                // 優先検索要因に従って、カレント行とコンペア行を比較
                foreach (Priority pri in priorityAry)
                {
                    // Rules run in order, and each copies the candidate over the chosen row only
                    // when the candidate is strictly better. Evaluation stops at the first rule
                    // where the two differ, and a tie passes to the next rule. For 金額, totals of
                    // 10 and 10 tie, so the higher カウント wins, and equal counts keep the earlier
                    // row.
                    if (pri == Priority.TotalPoint)
                    {
                        UInt32 totalPoint = (UInt32)dr["総合点"];
                        UInt32 totalPoint1 = (UInt32)dt.Rows[iIndex]["総合点"];
                        if (totalPoint < totalPoint1)
                        {
                            dt.Rows[iIndex].ItemArray = dr.ItemArray;
                        }
                        if (totalPoint != totalPoint1)
                        {
                            break;
                        }
                    }
                    else if (pri == Priority.MoreCount)
                    {
                        UInt32 count = (UInt32)dr["カウント"];
                        UInt32 count1 = (UInt32)dt.Rows[iIndex]["カウント"];
                        if (count > count1)
                        {
                            dt.Rows[iIndex].ItemArray = dr.ItemArray;
                        }
                        if (count != count1)
                        {
                            break;
                        }
                    }
                    else if (pri == Priority.lessCount)
                    {
                        UInt32 count = (UInt32)dr["カウント"];
                        UInt32 count1 = (UInt32)dt.Rows[iIndex]["カウント"];
                        if (count < count1)
                        {
                            dt.Rows[iIndex].ItemArray = dr.ItemArray;
                        }
                        if (count != count1)
                        {
                            break;
                        }
                    }
                    else if (pri == Priority.LineNumOrderAsc)
                    {
                        UInt32 lineNum = (UInt32)dr["行番号上"];
                        UInt32 lineNum1 = (UInt32)dt.Rows[iIndex]["行番号上"];
                        if (lineNum < lineNum1)
                        {
                            dt.Rows[iIndex].ItemArray = dr.ItemArray;
                        }
                        if (lineNum != lineNum1)
                        {
                            break;
                        }
                    }
                    else if (pri == Priority.LineNumOrderDesc)
                    {
                        UInt32 lineNum = (UInt32)dr["行番号下"];
                        UInt32 lineNum1 = (UInt32)dt.Rows[iIndex]["行番号下"];
                        if (lineNum > lineNum1)
                        {
                            dt.Rows[iIndex].ItemArray = dr.ItemArray;
                        }
                        if (lineNum != lineNum1)
                        {
                            break;
                        }
                    }
                    else if(pri == Priority.MultipleKeywords)
                    {
                        // Joins the candidate's cleaned text onto the chosen row with CRLF and
                        // stops, leaving the chosen row's other fields unchanged. With 取引内容's
                        // single rule, every hit after the first is appended in row order, as in
                        // "ボールペン\r\nノート".
                        dt.Rows[iIndex]["キーパターン"] = dt.Rows[iIndex]["キーパターン"]?.ToString() + "\r\n" + strKeyPattern;
                        break;
                    }
                    else if (pri == Priority.NotDuplicate)
                    {
                        // Moves on to the next rule only when the candidate's text appears in no
                        // chosen row. Otherwise the current choice stands.
                        if (CheckDupulicate(dt, strKeyPattern))
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            // 分析テーブルを作成
            DataTable dtAnalyze = CreateAnalyzeTable();

            // The result has exactly one row, where each item's column receives its chosen text or
            // stays DBNull when nothing was chosen.
            DataRow drAnalyze = dtAnalyze.NewRow();
            UInt32 dataCount = 0;

            foreach (DataColumn dc in dtAnalyze.Columns)
            {
                string strColumn = dc.ColumnName;
                foreach (DataRow dr in dt.Rows)
                {
                    if (strColumn == dr["項目"].ToString())
                    {
                        drAnalyze[strColumn] = dr["キーパターン"].ToString();
                    }
                }
                // Unset cells hold DBNull, whose ToString is empty, so items without a choice and
                // the データ数 column itself are not counted.
                if (drAnalyze[strColumn] != null && drAnalyze[strColumn].ToString() != "")
                {
                    dataCount++;
                }
            }
            drAnalyze["データ数"] = dataCount;
            dtAnalyze.Rows.Add(drAnalyze);
            return dtAnalyze;
        }
        /// <summary>
        /// Columns are データ数 followed by each item in table order. Every Contents must be distinct
        /// and differ from データ数, since a repeated name makes Columns.Add throw
        /// DuplicateNameException.
        /// </summary>
        public static DataTable CreateAnalyzeTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("データ数", typeof(UInt32));
            foreach (clsConditionsForFindItems condition in m_ConditionsForFindItems)
            {
                dt.Columns.Add(condition.Contents, typeof(string));
            }
            return dt;
        }

        /// <summary>
        /// Returns true when no chosen row's キーパターン contains KeyPattern as a substring, and false
        /// when any row does. Because containment counts, "ABC" is a duplicate of a chosen "ABC商事",
        /// and an empty text counts as contained once the table has a row.
        /// </summary>
        private static bool CheckDupulicate(DataTable dtCompare, string KeyPattern)
        {
            bool b_ret = true;
            for (int iRow=0; iRow<dtCompare.Rows.Count; iRow++)
            {
                if (dtCompare.Rows[iRow]["キーパターン"].ToString().IndexOf(KeyPattern) >= 0)
                {
                    b_ret = false;
                }
            }
            return b_ret;
        }

        /// <summary>
        /// The result is positive when keyword2 ranks ahead of keyword1 and zero when both rank the
        /// same, including two unknown words at 100. For 金額, ("計", "合計") gives 2 − 1 = 1.
        /// </summary>
        private static int CompareKeywordPriority(string contents, string keyword1, string keyword2)
        {
            int ret = GetKeywordPriority(contents, keyword1) - GetKeywordPriority(contents, keyword2);
            return ret;
        }
        /// <summary>
        /// Returns the zero-based position of an exact match in the item's SearchKeyWord list, or
        /// 100 when the word is absent or empty. If several conditions share the Contents, a later
        /// match overrides an earlier one.
        /// </summary>
        private static int GetKeywordPriority(string contents, string keyword1)
        {
            int iRet = 100;
            for (int i = 0; i < m_ConditionsForFindItems.Length; i++)
            {
                // 内容が同じのパラメータに対処する
                if (contents != m_ConditionsForFindItems[i].Contents)
                {
                    continue;
                }
                for (int j = 0; j < m_ConditionsForFindItems[i].SearchKeyWord.Length; j++)
                {
                    string keyword2 = m_ConditionsForFindItems[i].SearchKeyWord[j];
                    if (keyword1 == keyword2)
                    {
                        iRet = j;
                        break;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// Uses the same sign rule as CompareKeywordPriority, applied to the ranks from
        /// GetKeypatternPriority.
        /// </summary>
        private static int CompareKeypatternPriority(string contents, string pattern1, string pattern2)
        {
            int ret = GetKeypatternPriority(contents, pattern1) - GetKeypatternPriority(contents, pattern2);
            return ret;
        }
        /// <summary>
        /// Ranks text by the first SearchKeyPattern regex that matches anywhere in it, or 100 when
        /// none does. Cleaned text can rank 100 although it came from a hit. For 金額, the "1234"
        /// left from "￥1,234" matches none of the patterns, each of which needs ￥, ¥, a backslash,
        /// 円, or 金額/合計/金 with a trailing dash.
        /// </summary>
        private static int GetKeypatternPriority(string contents, string pattern1)
        {
            int iRet = 100;
            for (int i = 0; i < m_ConditionsForFindItems.Length; i++)
            {
                // 内容が同じのパラメータに対処する
                if (contents != m_ConditionsForFindItems[i].Contents)
                {
                    continue;
                }
                for (int j = 0; j < m_ConditionsForFindItems[i].SearchKeyPattern.Length; j++)
                {
                    string pattern2 = m_ConditionsForFindItems[i].SearchKeyPattern[j];
                    if (Regex.IsMatch(pattern1, pattern2))
                    {
                        iRet = j;
                        break;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// Returns the position of an exact match in the item's ExcludedKeyWord list, or 100 when
        /// the word is absent or empty; for 金額, 内訳 is 0 and % is 3. A lower value counts as a
        /// stronger exclusion, both when OrganizeKeyWordPattern picks a row's excluded keyword and
        /// in CalcTotalPoint's penalty.
        /// </summary>
        private static int GetExcludedKeywordPriority(string contents, string keyword1)
        {
            int iRet = 100;
            for (int i = 0; i < m_ConditionsForFindItems.Length; i++)
            {
                // 内容が同じのパラメータに対処する
                if (contents != m_ConditionsForFindItems[i].Contents)
                {
                    continue;
                }
                for (int j = 0; j < m_ConditionsForFindItems[i].ExcludedKeyWord.Length; j++)
                {
                    string keyword2 = m_ConditionsForFindItems[i].ExcludedKeyWord[j];
                    if (keyword1 == keyword2)
                    {
                        iRet = j;
                        break;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// Every method shares these per-item conditions, and each Contents is the key linking
        /// hits, rows and result columns. Entry order fixes the organized row order, the result
        /// column order, and which item's choice is already in place for NotDuplicate checks.
        /// Patterns go straight to Regex, so their backslashes are escaped twice in these literals.
        /// 種別 strips whitespace, turning "領 収 書" into "領収書", while 金額 keeps only the digits 0–9.
        /// AddItem changes this state for all later calls.
        /// </summary>
        static clsConditionsForFindItems[] m_ConditionsForFindItems =
        {
            // 種別の探す要因
            new clsConditionsForFindItems("種別",
            // Index0.キーワード
            new string[] { "領収", "請求書", "納品書", "発注書", "見積書","経費","契約書","決算書","元帳","仕訳帳","現金出納帳","売掛金","固定資産台帳"},
            // Index1.キーパターン
            new string[] { "領\\s*収\\s*(書|証)", "請\\s*求\\s*書", "納\\s*品\\s*書", "発\\s*注\\s*書", "見\\s*積\\s*書","経\\s*費","契\\s*約\\s*書", "決\\s*算\\s*書","元\\s*帳", "仕\\s*訳\\s*帳", "現金出納帳", "売\\s*掛\\s*金","固定資産台帳"},
            // Index2.除外キーワード
            new string[] { },
            // Index3.除外キーパターン
            new string[] { },
            // Index4.不要パターン
            new string[] { "[\\t\\s]" },
            // Index5.優先比較方
            new Priority[] { Priority.TotalPoint }),

            // 金額の探す要因
            new clsConditionsForFindItems("金額",
            // Index0.キーワード
            new string[] { "領収金額","合計","計" },
            // Index1.キーパターン
            new string[] { "￥[\\s\\d]*"+"[\\d\\s\\,\\.]*"+"[\\d]","¥[\\s\\d]*"+"[\\d\\s\\,\\.]*"+"[\\d]","\\\\[\\s\\d]*"+"[\\d\\s\\,\\.]*"+"[\\d]", "[\\d\\s\\,\\.]*"+"[\\d\\s]+円" , "(金額|合計|金)[\\s\\t:]*[\\d][\\d\\s\\,\\.]*[\\d](-|－)"},
            // Index2.除外キーワード
            new string[] { "内訳","税抜","消費税","%"},
            // Index3.除外キーパターン
            new string[] {  },
            // Index4.不要パターン
            new string[] { "[^0-9]"},
            // Index5.優先比較方
            new Priority[] { Priority.TotalPoint,Priority.MoreCount}),

            // 登録番号の探す要因
            new clsConditionsForFindItems("登録番号",
            // Index0.キーワード
            new string[] {"登録番号"},
            // Index1.キーパターン
            new string[] {"(Ｔ|T)\\d{13}", "[^(Ｔ|T)]\\d{13}" },

            // Index2.除外キーワード
            new string[] { },
            // Index3.除外キーパターン
            new string[] { },
            // Index4.不要パターン
            new string[] { },
            // Index5.優先比較方
            new Priority[] { Priority.TotalPoint }),

            // 日付の探す要因
            new clsConditionsForFindItems("日付",
            // Index0.キーワード
            new string[] { "発行日", "日付", "日時", "年月日" },
            // Index1.キーパターン
            new string[] { "\\d{4}(\\s*)年(\\s*)\\d{1,2}(\\s*)月(\\s*)\\d{1,2}(\\s*)日", "\\d{4}(\\s*)/(\\s*)\\d{1,2}(\\s*)/(\\s*)\\d{1,2}", "20\\d{2}(\\s*)-(\\s*)\\d{1,2}(\\s*)-(\\s*)\\d{1,2}","(令和|平成)(\\s*)\\d{1,2}(\\s*)年(\\s*)\\d{1,2}(\\s*)月(\\s*)\\d{1,2}(\\s*)日"},
            // Index2.除外キーワード
            new string[] { },
            // Index3.除外キーパターン
            new string[] { },
            // Index4.不要パターン
            new string[] { "[\\t\\s]" },
            // Index5.優先比較方
            new Priority[] { Priority.TotalPoint }),

            // 取引先の探す要因
            // 内容用キーワードの〇〇御中を探す
            new clsConditionsForFindItems("取引相手",
            // Index0.キーワード
            new string[] { "御中","様","購入者" },
            // Index1.キーパターン
            new string[] { "[^\\t\\s\\.\\-,&][^\\t]{1,20}[\\t\\s]*(御中|様)" },
            // Index2.除外キーワード
            new string[] { "発行者","発行社" },
            // Index3.除外キーパターン
            new string[] { ".*仕\\s*様$",".*客\\s*様","(発行者|発行社)[\\s\\t]*[^\\t\\s]+" },
            // Index4.不要パターン
            new string[] { "御中", "様" },
            // Index5.優先比較方
            new Priority[] { Priority.TotalPoint}),

            // 会社名の探す要因
            new clsConditionsForFindItems("会社名",
            // Index0.キーワード
            new string[] { "発行者","発行社" },
            // Index1.キーパターン
            new string[] {"(㈱|\\(株\\)|（株）|(株式|合同|合資|合名)会社)[\\s]*[^\\t\\s(御中|様)]{1,20}[^\\t\\s\\.\\-,&(御中|様)]",
                "[^\\t\\s\\.\\-,&][^\\t]{1,20}[\\s]*(㈱|\\(株\\)|（株）|(株式|合同|合資|合名)会社)" },
            // Index2.除外キーワード
            new string[] { "御中","様" },
            // Index3.除外キーパターン
            new string[] { "[^\\t\\s\\.\\-,&]+[^\\t\\s]+[\\t\\s]*(御中|様)" },
            // Index4.不要パターン
            new string[] { "発行者","発行社" },
            // Index5.優先比較方
            new Priority[] { Priority.NotDuplicate,Priority.TotalPoint}),

            // 伝票番号の探す要因
            new clsConditionsForFindItems("伝票",
            // Index0.キーワード
            new string[] { "伝票", "レシート"},
            // Index1.キーパターン
            new string[] { "番号[:\\.]{0,1}[\\s]*[\\dA-Za-z-\\.]+","(No|NO)[:\\.]{0,1}[\\s]*[\\dA-Za-z-\\.]+" },
            // Index2.除外キーワード
            new string[] { },
            // Index3.除外キーパターン
            new string[] { "T\\d{13}" },
            // Index4.不要パターン
            new string[] { "(No|NO|no)\\.","番号",":","\\(", "\\)"},
            // Index5.優先比較方
            new Priority[] { Priority.NotDuplicate,Priority.TotalPoint}),
            // 取引内容
            new clsConditionsForFindItems("取引内容",
            // Index0.キーワード
            new string[] { "品名" },
            // Index1.キーパターン
            new string[] { "品名.+", "但書.+" },
            // Index2.除外キーワード
            new string[] { },
            // Index3.除外キーパターン
            new string[] { },
            // Index4.不要パターン
            new string[] { "品名", "但書" },
            // Index5.優先比較方
            new Priority[] { Priority.MultipleKeywords}),
        };

    }
}
