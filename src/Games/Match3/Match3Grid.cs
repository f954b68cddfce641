/*
 * Builds and runs a match-three board held as a row-by-column array of gems, with sizes and
 * spacing read from the Match3GameController grid config. StartGame allocates the array and
 * regenerates gems until the board starts with no matches and at least one move. A player swap
 * goes through Swap, which keeps the exchange only if LookForMatches finds a run. CheckMarches
 * then starts GemsDroping, which scores the matched gems, moves them to the top of their columns
 * and repeats while new runs form. GridState tracks the moving and dropping phases, and input
 * elsewhere acts only while it is none.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games.Match3
{
    public class Match3Grid : BaseMonoBehaviour
    {

        /// <summary>
        /// Must carry a Match3Gem component; InitGrid reads it with GetComponent after each
        /// Instantiate.
        /// </summary>
        [SerializeField]
        private GameObject _gemPrefab;

        [SerializeField]
        private Transform _gemParent;

        /// <summary>
        /// One background is spawned per cell for each StartGame, and none is moved afterwards.
        /// </summary>
        [SerializeField]
        private GameObject _gemBgPrefab;

        [SerializeField]
        private Transform _gemBgParent;


        /// <summary>
        /// Set to moving by Swap and to droping by CheckMarches. It returns to none only when a
        /// swap is undone or a drop ends with a move left, so after GameOver it stays droping.
        /// </summary>
        private Match3GridState _gridState;
        /// <summary>
        /// Indexed [row, col]. Row 0 sits at y = 0 and higher rows at larger y, as InitGemBg places
        /// the backgrounds.
        /// </summary>
        private Match3Gem[,] _grid;


        public Match3GridState GridState { get { return _gridState; } }


        public void StartGame()
        {
            // Must run before any other member, since every lookup indexes this array; its size
            // comes from RowCount and ColumnCount.
            _grid = new Match3Gem[SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount, SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount];
            InitGrid();
        }

        private bool CheckValidCell(int row, int col)
        {
            // Accepts 0..Count-1 on both axes, so with 8 columns both col 8 and col -1 fail.
            // GetGem, MatchPattern and MatchType rely on this to treat off-board offsets as no
            // gem.
            if (col < 0 || col > SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount - 1 || row < 0 ||
                row > SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount - 1)
                return false;
            return true;
        }

        /// <summary>
        /// Returns null off the board, which the input controller uses to reject drags past an
        /// edge.
        /// </summary>
        public Match3Gem GetGem(int row, int col)
        {
            if (!CheckValidCell(row, col))
                return null;
            return _grid[row, col];
        }

        private void InitGrid()
        {
            // Backgrounds are laid once, outside the retry loop, so regenerating gems does not
            // stack extra backgrounds.
            InitGemBg();
            // The grid is regenerated until the starting board has no ready-made matches and at
            // least one move. Every pass replaces the gem objects of the one before.
            while (true)
            {
                for (var row = 0; row < SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount; row++)
                {
                    for (var col = 0; col < SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount; col++)
                    {
                        // On the first pass the cells are still null from the fresh array; later
                        // passes destroy the gems being replaced.
                        if (_grid[row, col] != null)
                            Destroy(_grid[row, col].gameObject);
                        var newGem = Instantiate(_gemPrefab);
                        newGem.transform.parent = _gemParent;
                        newGem.transform.localScale = Vector3.one;
                        _grid[row, col] = newGem.GetComponent<Match3Gem>();
                        _grid[row, col].InitGem(row, col);
                    }
                }
                // Matched gems are re-initialised in place with the parameterless InitGem and the
                // board is rescanned, until a scan finds no run of three.
                while (true)
                {
                    var gemsToRespawn = LookForMatches();
                    if (gemsToRespawn.Count > 0)
                        gemsToRespawn.ForEach(a => a.InitGem());
                    else
                        break;
                }
                // A board with no one-swap move is discarded as a whole and the outer loop starts
                // again.
                if (LookForPossibles())
                    break;
            }

        }

        private void InitGemBg()
        {
            for (var row = 0; row < SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount; row++)
            {
                for (var col = 0; col < SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount; col++)
                {
                    var newGemBg = Instantiate(_gemBgPrefab);
                    newGemBg.transform.parent = _gemBgParent;
                    // With a GemOffset of 1.5, the cell at row 2, col 3 lands at (4.5, 3, 0) under
                    // _gemBgParent.
                    newGemBg.transform.localPosition = new Vector3(col * SceneController<Match3GameController>.Instance.Configs.GridConfig.GemOffset, row * SceneController<Match3GameController>.Instance.Configs.GridConfig.GemOffset, 0);
                }
            }
        }

        /// <summary>
        /// Started by CheckMarches with the distinct matched gems. It can start again through
        /// CheckMarches when the falling gems form new runs.
        /// </summary>
        private IEnumerator GemsDroping(List<Match3Gem> gems)
        {
            foreach (var gem in gems)
            {
                gem.Matched();
                // Progress is reported per gem at its current position, before the gem is moved.
                SceneController<Match3GameController>.Instance.AddProgress(gem.transform.position, gem.GemId);
            }
            yield return new WaitForSeconds(0.2f);

            for (var col = 0; col < SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount; col++)
            {
                var newGemCounter = 0;
                // Matched gems of one column are handled lowest row first. Each one bubbles to the
                // top row by swapping with the gem above, which shifts every gem above it down one
                // row. With RowCount 5 and matches at rows 1 and 2, the first rises to row 4; the
                // second then rises from row 1 to row 4 and pushes the first to row 3, while old
                // rows 0, 3 and 4 fill rows 0 to 2.
                var columnGems = gems.Where(a => a.Column == col).OrderBy(a => a.Row).ToList();
                foreach (var gem in columnGems)
                {
                    newGemCounter++;
                    while (gem.Row < SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount - 1)
                    {
                        SwapGemsInGrid(gem, _grid[gem.Row + 1, gem.Column]);
                    }
                    // The gem keeps its new cell and is given a second row of RowCount +
                    // newGemCounter, which lies above the board and differs for each gem in the
                    // column: with 8 rows the first gets 9, the next 10.
                    gem.InitGem(gem.Row, gem.Column, SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount + newGemCounter, gem.Column);
                }
            }

            for (var row = 0; row < SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount; row++)
            {
                for (var col = 0; col < SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount; col++)
                {
                    // Every cell is refreshed, not just the moved ones, because each bubble-up
                    // shifts all the gems above it.
                    _grid[row, col].RefreshPos();
                }
            }
            yield return new WaitForSeconds(0.4f);

            // A new run hands control to another GemsDroping and leaves the state at droping.
            // Otherwise the board either has a move left and reopens input after 0.2 s, or
            // GameOver is called with input still blocked.
            if (!CheckMarches())
            {
                if (!LookForPossibles())
                    SceneController<Match3GameController>.Instance.GameOver();
                else
                {
                    yield return new WaitForSeconds(0.2f);
                    _gridState = Match3GridState.none;

                }
            }
        }

        /// <summary>
        /// Returns true and starts the drop when LookForMatches finds anything. The list holds each
        /// gem once, so a five-gem L or T counts 5 and reaches the four-gem threshold for the
        /// currency reward and the effect rate of 75; a plain run of three sets 30.
        /// </summary>
        private bool CheckMarches()
        {
            var marches = LookForMatches();
            if (marches.Count > 0)
            {
                if (marches.Count >= 4)
                {
                    SceneController<Match3GameController>.Instance.EffectEmissionRate = 75;
                    SceneController<Match3GameController>.Instance.AddCurrency(1, marches.GetRandomItem().transform.position);
                }
                else
                    SceneController<Match3GameController>.Instance.EffectEmissionRate = 30;

                _gridState = Match3GridState.droping;
                StartCoroutine(GemsDroping(marches));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Entry point for the input controller, which has already checked that the two gems are
        /// orthogonal neighbours.
        /// </summary>
        public void SwapGems(Match3Gem gem1, Match3Gem gem2)
        {
            StartCoroutine(Swap(gem1, gem2));
        }

        private IEnumerator Swap(Match3Gem gem1, Match3Gem gem2)
        {
            // Setting moving first blocks input for the whole swap, including the swap back.
            _gridState = Match3GridState.moving;
            //switch places in grid and update pos
            SwapGemsInGrid(gem1, gem2);
            gem1.RefreshPos();
            gem2.RefreshPos();
            yield return new WaitForSeconds(0.4f);

            // With a match, CheckMarches has already switched the state to droping and started the
            // drop, so the gems stay swapped. Without one they are swapped back and input reopens
            // 0.8 s after the swap began.
            if (!CheckMarches())
            {
                SwapGemsInGrid(gem1, gem2);
                gem1.RefreshPos();
                gem2.RefreshPos();
                yield return new WaitForSeconds(0.4f);
                _gridState = Match3GridState.none;
            }
        }

        private void SwapGemsInGrid(Match3Gem gem1, Match3Gem gem2)
        {
            // Saves gem1's cell before SetPos overwrites it. The array writes use Row and Column
            // as read after SetPos, so the grid stays in step only through what SetPos stores.
            var row = gem1.Row;
            var col = gem1.Column;
            gem1.SetPos(gem2.Row, gem2.Column);
            gem2.SetPos(row, col);
            _grid[gem1.Row, gem1.Column] = gem1;
            _grid[gem2.Row, gem2.Column] = gem2;
        }


        /// <summary>
        /// The first pass walks each row along the columns through GetMatchHoriz, the second walks
        /// each column along the rows through GetMatchVert.
        /// </summary>
        public List<Match3Gem> LookForMatches()
        {
            var gemsToRemove = new List<Match3Gem>();

            for (var row = 0; row < SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount; row++)
            {
                for (var col = 0; col < SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount; col++)
                {
                    var matchHoriz = GetMatchHoriz(row, col);
                    // A run counts only at three or more. Adding Count - 1 plus the loop's own
                    // step resumes just past the run: in a row A A A A B, the run found at col 0
                    // moves col to 3 and then 4, so cols 1 to 3 are not rescanned as shorter runs.
                    if (matchHoriz.Count > 2)
                    {
                        col += matchHoriz.Count - 1;
                        AddGems(gemsToRemove, matchHoriz);
                    }
                }
            }

            for (var col = 0; col < SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount; col++)
            {
                for (var row = 0; row < SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount; row++)
                {
                    var matchVert = GetMatchVert(row, col);
                    if (matchVert.Count > 2)
                    {
                        // Same skip down a column. A gem in both a row run and a column run is
                        // still added only once, by AddGems.
                        row += matchVert.Count - 1;
                        AddGems(gemsToRemove, matchVert);
                    }
                }
            }
            return gemsToRemove;
        }

        /// <summary>
        /// Keeps currentGems free of duplicates, so counts reflect distinct gems.
        /// </summary>
        private void AddGems(List<Match3Gem> currentGems, List<Match3Gem> newGems)
        {
            foreach (var gem in newGems)
            {
                if (currentGems.FirstOrDefault(a => a == gem) == null)
                    currentGems.Add(gem);
            }
        }

        /// <summary>
        /// Returns the start gem plus the unbroken run of equal GemId at higher rows, stopping at
        /// the first differing gem or the top edge; a lone gem yields a list of one. The start cell
        /// is not range-checked.
        /// </summary>
        public List<Match3Gem> GetMatchVert(int row, int col)
        {
            var verticalGems = new List<Match3Gem>();
            verticalGems.Add(_grid[row, col]);

            for (var i = row + 1; i < SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount; i++)
            {
                if (_grid[row, col].GemId == _grid[i, col].GemId)
                {
                    verticalGems.Add(_grid[i, col]);
                }
                else
                {
                    return verticalGems;
                }
            }
            return verticalGems;
        }

        /// <summary>
        /// Same walk, along a row toward higher columns.
        /// </summary>
        public List<Match3Gem> GetMatchHoriz(int row, int col)
        {
            var horizontalGems = new List<Match3Gem>();
            horizontalGems.Add(_grid[row, col]);

            for (var i = col + 1; i < SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount; i++)
            {
                if (_grid[row, col].GemId == _grid[row, i].GemId)
                {
                    horizontalGems.Add(_grid[row, i]);
                }
                else
                {
                    return horizontalGems;
                }
            }
            return horizontalGems;
        }

        #region possible move


        /// <summary>
        /// This is true if any cell has a one-swap move.
        /// </summary>
        public bool LookForPossibles()
        {

            // Each cell is tested against four patterns, and the first hit returns true.
            // MatchPattern adds a Vector2's x to the row and its y to the column. The first and
            // third patterns need a pair in line plus a same gem one swap from either end; the
            // second and fourth need a same gem two cells away plus one beside the gap.
            for (var row = 0; row < SceneController<Match3GameController>.Instance.Configs.GridConfig.RowCount; row++)
            {
                // For example, a gem at (2,3) with the same id at (3,3) and (0,3) passes the first
                // pattern through (1,0) and (-2,0): swapping the gem at (0,3) into (1,3) makes
                // rows 1 to 3 a run.
                for (var col = 0; col < SceneController<Match3GameController>.Instance.Configs.GridConfig.ColumnCount; col++)
                {
                    //Left cross
                    if (MatchPattern(col, row,
                        new Vector2[]
                        {
                            new Vector2(1, 0)
                        },
                        new Vector2[]
                        {
                            new Vector2(-2, 0),
                            new Vector2(-1, -1),
                            new Vector2(-1, 1),
                            new Vector2(2, -1),
                            new Vector2(2, 1),
                            new Vector2(3, 0)
                        }))
                        return true;


                    //Up cross
                    if (MatchPattern(col, row,
                        new Vector2[]
                        {
                            new Vector2(2, 0)
                        },
                        new Vector2[]
                        {
                            new Vector2(1, -1),
                            new Vector2(1, 1)
                        }))
                        return true;


                    //Right cross
                    if (MatchPattern(col, row,
                        new Vector2[]
                        {
                            new Vector2(0, 1)
                        },
                        new Vector2[]
                        {
                            new Vector2(0, -2),
                            new Vector2(-1, -1),
                            new Vector2(1, -1),
                            new Vector2(-1, 2),
                            new Vector2(1, 2),
                            new Vector2(0, 3)
                        }))
                        return true;


                    //Down cross
                    if (MatchPattern(col, row,
                        new Vector2[]
                        {
                            new Vector2(0, 2)
                        },
                        new Vector2[]
                        {
                            new Vector2(-1, 1),
                            new Vector2(1, 1)
                        }))
                        return true;

                }
            }






            return false;
        }

        /// <summary>
        /// Returns false when the start cell is off the board, when any mustHave offset is off the
        /// board or holds a different id, or when no needOne offset matches. An empty needOne
        /// therefore always gives false.
        /// </summary>
        public bool MatchPattern(int col, int row, Vector2[] mustHave, Vector2[] needOne)
        {
            if (!CheckValidCell(row, col))
            {
                return false;
            }

            var selfId = _grid[row, col].GemId;



            for (var i = 0; i < mustHave.Length; i++)
            {

                // The offsets are whole numbers stored as floats, and the cast turns them back
                // into cell indices.
                if (!MatchType((int)(row + mustHave[i].x), (int)(col + mustHave[i].y), selfId))
                {
                    return false;
                }

            }

            for (var i = 0; i < needOne.Length; i++)
            {

                if (MatchType((int)(row + needOne[i].x), (int)(col + needOne[i].y), selfId))
                {
                    return true;
                }

            }


            return false;
        }



        /// <summary>
        /// Off-board cells count as a mismatch, so patterns near the edges simply lose those
        /// offsets.
        /// </summary>
        public bool MatchType(int row, int col, int id)
        {
            if (!CheckValidCell(row, col))
            {
                return false;
            }
            return _grid[row, col].GemId == id;
        }


        #endregion possible move



        protected override void Update()
        {

            // Pressing Space logs whether a one-swap move exists on the current board.
            if (Input.GetKeyDown(KeyCode.Space))
                Debug.Log(LookForPossibles());
        }
    }
}
