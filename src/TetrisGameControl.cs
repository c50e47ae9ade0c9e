/*
 * Runs a falling-block game on a 12-by-24 grid, drawn as 16-pixel PictureBoxes, with a 4-by-4
 * preview of the next piece. Each timer tick calls AdvanceFrame, which moves the current piece
 * down. When that move is blocked, AdvanceFrame writes the piece into board, clears full rows,
 * updates level and score, and then either spawns the next piece or ends the game. Key presses use
 * the same MovePiece, RotatePiece and AdvanceFrame paths. RenderLockedCells paints settled cells
 * and RenderBoard paints the falling piece; both, and the preview, need the cell grids built by
 * CreateBoardCells.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class TetrisGameControl : UserControl
{
	private IContainer components;

	private BoardSettings.ColorTheme theme;

	private bool showGrid;

	private int speed;

	private bool paused;

	private bool playing;

	internal Timer gameTimer;

	internal Panel nextPiecePanel;

	internal Panel boardPanel;

	internal Panel leftBorder;

	internal Panel rightBorder;

	internal Panel bottomBorder;

	internal Panel topLeftBorder;

	internal Panel topRightBorder;

	internal Panel sidePanel;

	internal Label scoreLabel;

	internal Label levelLabel;

	internal Panel levelPanel;

	internal Panel nextSection;

	internal Panel scorePanel;

	private TextBox keyInputBox;

	private Panel nextHeaderPanel;

	private Panel levelHeaderPanel;

	private Panel scoreHeaderPanel;

	internal Label scoreHeaderLabel;

	internal Label levelHeaderLabel;

	internal Label nextHeaderLabel;

	/// <summary>
	/// Settled cells, indexed [column, row], with row 0 at the top. Only the value 1 counts as
	/// filled in every check below.
	/// </summary>
	internal int[,] board;

	/// <summary>
	/// The falling piece as a 4-by-4 mask indexed [column, row], with mask cell (0,0) placed at
	/// position; position.Y is negative while mask rows are still above the board.
	/// </summary>
	internal int[,] currentPiece;

	internal int currentShape;

	/// <summary>
	/// Rotation step passed to PieceBuilder, from 0 to 3; it is reset to 0 on spawn.
	/// </summary>
	internal int rotation;

	internal Image currentImage;

	internal Point position;

	internal int[,] nextPiece;

	internal int nextShape;

	internal Image nextImage;

	internal Image blockImage;

	internal Image ghostImage;

	internal int pendingCount;

	/// <summary>
	/// Lines cleared toward the next level; AdvanceFrame takes 3 off each time the count reaches 3
	/// and keeps the remainder.
	/// </summary>
	internal int linesSinceLevelUp;

	internal int level;

	internal decimal score;

	/// <summary>
	/// One PictureBox per board cell, indexed like board; null until CreateBoardCells runs.
	/// </summary>
	protected PictureBox[,] boardCells;

	protected PictureBox[,] nextCells;

	/// <summary>
	/// Handlers run by StopGame when a game ends; they are changed only through AddGameOverHandler
	/// and RemoveGameOverHandler.
	/// </summary>
	private GameOverHandler gameOverHandler;

	private static readonly System.Random random = new System.Random();

	public TetrisGameControl()
	{
		InitializeComponent();
		// The timer stays off until BeginGame starts it.
		gameTimer.Enabled = false;
		// Zero width keeps the input box in the control without taking visible space.
		keyInputBox.Width = 0;
		this.SetStyle(ControlStyles.SupportsTransparentBackColor, value: true);
		board = new int[12, 24];
		currentPiece = new int[4, 4];
		position = new Point(0, 0);
		theme = BoardSettings.ColorTheme.Standard;
		showGrid = true;
		// Matches the designer's 1200 ms interval; SetSpeed and a reset copy this value into the
		// timer.
		speed = 1200;
		level = 1;
		linesSinceLevelUp = 0;
		ViewSettings.Apply(this);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TetrisGameControl));
		this.gameTimer = new System.Windows.Forms.Timer(this.components);
		this.nextPiecePanel = new System.Windows.Forms.Panel();
		this.boardPanel = new System.Windows.Forms.Panel();
		this.keyInputBox = new System.Windows.Forms.TextBox();
		this.leftBorder = new System.Windows.Forms.Panel();
		this.rightBorder = new System.Windows.Forms.Panel();
		this.bottomBorder = new System.Windows.Forms.Panel();
		this.topLeftBorder = new System.Windows.Forms.Panel();
		this.topRightBorder = new System.Windows.Forms.Panel();
		this.scoreLabel = new System.Windows.Forms.Label();
		this.sidePanel = new System.Windows.Forms.Panel();
		this.scorePanel = new System.Windows.Forms.Panel();
		this.scoreHeaderPanel = new System.Windows.Forms.Panel();
		this.scoreHeaderLabel = new System.Windows.Forms.Label();
		this.levelPanel = new System.Windows.Forms.Panel();
		this.levelLabel = new System.Windows.Forms.Label();
		this.levelHeaderPanel = new System.Windows.Forms.Panel();
		this.levelHeaderLabel = new System.Windows.Forms.Label();
		this.nextSection = new System.Windows.Forms.Panel();
		this.nextHeaderPanel = new System.Windows.Forms.Panel();
		this.nextHeaderLabel = new System.Windows.Forms.Label();
		this.sidePanel.SuspendLayout();
		this.scorePanel.SuspendLayout();
		this.scoreHeaderPanel.SuspendLayout();
		this.levelPanel.SuspendLayout();
		this.levelHeaderPanel.SuspendLayout();
		this.nextSection.SuspendLayout();
		this.nextHeaderPanel.SuspendLayout();
		this.SuspendLayout();
		this.gameTimer.Interval = 1200;
		this.gameTimer.Tick += new System.EventHandler(OnGameTick);
		this.nextPiecePanel.BackColor = System.Drawing.Color.Black;
		this.nextPiecePanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.nextPiecePanel.Location = new System.Drawing.Point(1, 26);
		this.nextPiecePanel.Name = StringResolver.Resolve(-356819103);
		this.nextPiecePanel.Size = new System.Drawing.Size(96, 95);
		this.nextPiecePanel.TabIndex = 1;
		this.boardPanel.BackColor = System.Drawing.Color.White;
		this.boardPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.boardPanel.Location = new System.Drawing.Point(19, 18);
		this.boardPanel.Name = StringResolver.Resolve(-356819186);
		this.boardPanel.Size = new System.Drawing.Size(193, 385);
		this.boardPanel.TabIndex = 3;
		this.keyInputBox.Location = new System.Drawing.Point(260, 384);
		this.keyInputBox.Name = StringResolver.Resolve(-356819137);
		this.keyInputBox.Size = new System.Drawing.Size(76, 19);
		this.keyInputBox.TabIndex = 0;
		this.keyInputBox.Text = StringResolver.Resolve(-356819150);
		this.keyInputBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnKeyInputKeyPress);
		this.leftBorder.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Resolve(-356819165));
		this.leftBorder.Location = new System.Drawing.Point(3, 18);
		this.leftBorder.Name = StringResolver.Resolve(-356819003);
		this.leftBorder.Size = new System.Drawing.Size(16, 385);
		this.leftBorder.TabIndex = 2;
		this.rightBorder.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Resolve(-356818953));
		this.rightBorder.Location = new System.Drawing.Point(211, 18);
		this.rightBorder.Name = StringResolver.Resolve(-356819048);
		this.rightBorder.Size = new System.Drawing.Size(16, 385);
		this.rightBorder.TabIndex = 4;
		this.bottomBorder.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Resolve(-356819063));
		this.bottomBorder.Location = new System.Drawing.Point(3, 402);
		this.bottomBorder.Name = StringResolver.Resolve(-356819031);
		this.bottomBorder.Size = new System.Drawing.Size(224, 16);
		this.bottomBorder.TabIndex = 5;
		this.topLeftBorder.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Resolve(-356819367));
		this.topLeftBorder.Location = new System.Drawing.Point(3, 3);
		this.topLeftBorder.Name = StringResolver.Resolve(-356819336);
		this.topLeftBorder.Size = new System.Drawing.Size(64, 16);
		this.topLeftBorder.TabIndex = 0;
		this.topRightBorder.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Resolve(-356819353));
		this.topRightBorder.Location = new System.Drawing.Point(163, 3);
		this.topRightBorder.Name = StringResolver.Resolve(-356819451);
		this.topRightBorder.Size = new System.Drawing.Size(64, 16);
		this.topRightBorder.TabIndex = 1;
		this.scoreLabel.BackColor = System.Drawing.Color.Black;
		this.scoreLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.scoreLabel.Font = new System.Drawing.Font(StringResolver.Resolve(-356819405), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
		this.scoreLabel.ForeColor = System.Drawing.Color.White;
		this.scoreLabel.Location = new System.Drawing.Point(1, 26);
		this.scoreLabel.Name = StringResolver.Resolve(-356819246);
		this.scoreLabel.Size = new System.Drawing.Size(96, 29);
		this.scoreLabel.TabIndex = 5;
		this.scoreLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.sidePanel.Controls.Add(this.scorePanel);
		this.sidePanel.Controls.Add(this.levelPanel);
		this.sidePanel.Controls.Add(this.nextSection);
		this.sidePanel.Location = new System.Drawing.Point(244, 0);
		this.sidePanel.Name = StringResolver.Resolve(-356821074);
		this.sidePanel.Size = new System.Drawing.Size(108, 354);
		this.sidePanel.TabIndex = 6;
		this.scorePanel.BackColor = System.Drawing.Color.SlateGray;
		this.scorePanel.Controls.Add(this.scoreLabel);
		this.scorePanel.Controls.Add(this.scoreHeaderPanel);
		this.scorePanel.Location = new System.Drawing.Point(4, 252);
		this.scorePanel.Name = StringResolver.Resolve(-356819261);
		this.scorePanel.Padding = new System.Windows.Forms.Padding(1);
		this.scorePanel.Size = new System.Drawing.Size(98, 56);
		this.scorePanel.TabIndex = 9;
		this.scoreHeaderPanel.BackColor = System.Drawing.Color.SlateGray;
		this.scoreHeaderPanel.Controls.Add(this.scoreHeaderLabel);
		this.scoreHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.scoreHeaderPanel.Location = new System.Drawing.Point(1, 1);
		this.scoreHeaderPanel.Name = StringResolver.Resolve(-356819212);
		this.scoreHeaderPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
		this.scoreHeaderPanel.Size = new System.Drawing.Size(96, 25);
		this.scoreHeaderPanel.TabIndex = 11;
		this.scoreHeaderLabel.BackColor = System.Drawing.Color.Gray;
		this.scoreHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.scoreHeaderLabel.Font = new System.Drawing.Font(StringResolver.Resolve(-356821415), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
		this.scoreHeaderLabel.ForeColor = System.Drawing.Color.White;
		this.scoreHeaderLabel.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Resolve(-356819232));
		this.scoreHeaderLabel.Location = new System.Drawing.Point(0, 0);
		this.scoreHeaderLabel.Name = StringResolver.Resolve(-356819322);
		this.scoreHeaderLabel.Size = new System.Drawing.Size(96, 24);
		this.scoreHeaderLabel.TabIndex = 5;
		this.scoreHeaderLabel.Text = StringResolver.Resolve(-356819278);
		this.scoreHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.levelPanel.BackColor = System.Drawing.Color.SlateGray;
		this.levelPanel.Controls.Add(this.levelLabel);
		this.levelPanel.Controls.Add(this.levelHeaderPanel);
		this.levelPanel.Location = new System.Drawing.Point(4, 168);
		this.levelPanel.Name = StringResolver.Resolve(-356819295);
		this.levelPanel.Padding = new System.Windows.Forms.Padding(1);
		this.levelPanel.Size = new System.Drawing.Size(98, 56);
		this.levelPanel.TabIndex = 8;
		this.levelLabel.BackColor = System.Drawing.Color.Black;
		this.levelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.levelLabel.Font = new System.Drawing.Font(StringResolver.Resolve(-356819405), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
		this.levelLabel.ForeColor = System.Drawing.Color.White;
		this.levelLabel.Location = new System.Drawing.Point(1, 26);
		this.levelLabel.Name = StringResolver.Resolve(-356820654);
		this.levelLabel.Size = new System.Drawing.Size(96, 29);
		this.levelLabel.TabIndex = 3;
		this.levelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.levelHeaderPanel.BackColor = System.Drawing.Color.SlateGray;
		this.levelHeaderPanel.Controls.Add(this.levelHeaderLabel);
		this.levelHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.levelHeaderPanel.Location = new System.Drawing.Point(1, 1);
		this.levelHeaderPanel.Name = StringResolver.Resolve(-356820669);
		this.levelHeaderPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
		this.levelHeaderPanel.Size = new System.Drawing.Size(96, 25);
		this.levelHeaderPanel.TabIndex = 11;
		this.levelHeaderLabel.BackColor = System.Drawing.Color.Gray;
		this.levelHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.levelHeaderLabel.Font = new System.Drawing.Font(StringResolver.Resolve(-356821415), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
		this.levelHeaderLabel.ForeColor = System.Drawing.Color.White;
		this.levelHeaderLabel.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Resolve(-356820625));
		this.levelHeaderLabel.Location = new System.Drawing.Point(0, 0);
		this.levelHeaderLabel.Name = StringResolver.Resolve(-356820715);
		this.levelHeaderLabel.Size = new System.Drawing.Size(96, 24);
		this.levelHeaderLabel.TabIndex = 3;
		this.levelHeaderLabel.Text = StringResolver.Resolve(-356820735);
		this.levelHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.nextSection.BackColor = System.Drawing.Color.SlateGray;
		this.nextSection.Controls.Add(this.nextPiecePanel);
		this.nextSection.Controls.Add(this.nextHeaderPanel);
		this.nextSection.Location = new System.Drawing.Point(4, 16);
		this.nextSection.Name = StringResolver.Resolve(-356820688);
		this.nextSection.Padding = new System.Windows.Forms.Padding(1);
		this.nextSection.Size = new System.Drawing.Size(98, 122);
		this.nextSection.TabIndex = 7;
		this.nextHeaderPanel.BackColor = System.Drawing.Color.SlateGray;
		this.nextHeaderPanel.Controls.Add(this.nextHeaderLabel);
		this.nextHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.nextHeaderPanel.Location = new System.Drawing.Point(1, 1);
		this.nextHeaderPanel.Name = StringResolver.Resolve(-356820702);
		this.nextHeaderPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
		this.nextHeaderPanel.Size = new System.Drawing.Size(96, 25);
		this.nextHeaderPanel.TabIndex = 10;
		this.nextHeaderLabel.BackColor = System.Drawing.Color.Gray;
		this.nextHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.nextHeaderLabel.Font = new System.Drawing.Font(StringResolver.Resolve(-356821415), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
		this.nextHeaderLabel.ForeColor = System.Drawing.Color.White;
		this.nextHeaderLabel.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Resolve(-356820529));
		this.nextHeaderLabel.Location = new System.Drawing.Point(0, 0);
		this.nextHeaderLabel.Name = StringResolver.Resolve(-356820490);
		this.nextHeaderLabel.Size = new System.Drawing.Size(96, 24);
		this.nextHeaderLabel.TabIndex = 1;
		this.nextHeaderLabel.Text = StringResolver.Resolve(-356820509);
		this.nextHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.BackColor = System.Drawing.Color.Transparent;
		this.Controls.Add(this.sidePanel);
		this.Controls.Add(this.topRightBorder);
		this.Controls.Add(this.topLeftBorder);
		this.Controls.Add(this.bottomBorder);
		this.Controls.Add(this.rightBorder);
		this.Controls.Add(this.leftBorder);
		this.Controls.Add(this.keyInputBox);
		this.Controls.Add(this.boardPanel);
		this.Name = StringResolver.Resolve(-356820588);
		this.Size = new System.Drawing.Size(386, 421);
		this.Resize += new System.EventHandler(OnControlResize);
		this.sidePanel.ResumeLayout(false);
		this.scorePanel.ResumeLayout(false);
		this.scoreHeaderPanel.ResumeLayout(false);
		this.levelPanel.ResumeLayout(false);
		this.levelHeaderPanel.ResumeLayout(false);
		this.nextSection.ResumeLayout(false);
		this.nextHeaderPanel.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	internal BoardSettings.ColorTheme GetTheme()
	{
		return theme;
	}

	internal void SetTheme(BoardSettings.ColorTheme value)
	{
		theme = value;
		ViewSettings.Apply(this);
	}

	public Color GetBoardColor()
	{
		return boardPanel.BackColor;
	}

	public void SetBoardColor(Color value)
	{
		boardPanel.BackColor = value;
	}

	public Color GetNextPanelColor()
	{
		return nextPiecePanel.BackColor;
	}

	public void SetNextPanelColor(Color value)
	{
		nextPiecePanel.BackColor = value;
	}

	public BorderStyle GetBoardBorderStyle()
	{
		return boardPanel.BorderStyle;
	}

	public void SetBoardBorderStyle(BorderStyle value)
	{
		boardPanel.BorderStyle = value;
	}

	public BorderStyle GetNextPanelBorderStyle()
	{
		return nextPiecePanel.BorderStyle;
	}

	public void SetNextPanelBorderStyle(BorderStyle value)
	{
		nextPiecePanel.BorderStyle = value;
	}

	public BorderStyle GetNextHeaderBorderStyle()
	{
		return nextHeaderLabel.BorderStyle;
	}

	public void SetNextHeaderBorderStyle(BorderStyle value)
	{
		nextHeaderLabel.BorderStyle = value;
	}

	public bool GetShowGrid()
	{
		return showGrid;
	}

	public void SetShowGrid(bool value)
	{
		showGrid = value;
		ViewSettings.Apply(this);
	}

	public int GetSpeed()
	{
		return speed;
	}

	public void SetSpeed(int value)
	{
		speed = value;
		// Takes effect at once and replaces any speed-up gained from levels.
		gameTimer.Interval = speed;
	}

	public bool GetPaused()
	{
		return paused;
	}

	public void SetPaused(bool value)
	{
		paused = value;
		ApplyPause();
	}

	internal bool IsPlaying()
	{
		return playing;
	}

	internal void SetPlaying(bool value)
	{
		playing = value;
	}

	private void ApplyPause()
	{
		// In the designer this does nothing.
		if (!base.DesignMode)
		{
			if (paused)
			{
				// Pausing only stops the timer. No game-over event is raised and
				// playing stays true.
				StopGame(raiseGameOver: false);
			}
			else if (playing)
			{
				// If no game is in play, unpausing does nothing.
				BeginGame(reset: false, createCells: false);
			}
		}
	}

	public void RestartGame()
	{
		BeginGame(reset: true, createCells: true);
	}

	/// <summary>
	/// With reset false this only starts the timer and sets playing; board, piece, score and level
	/// are kept.
	/// </summary>
	public void BeginGame(bool reset, bool createCells)
	{
		if (createCells)
		{
			CreateBoardCells();
		}
		if (reset)
		{
			// The order matters. A shape is rolled so that SpawnPiece has a piece to take, and
			// SpawnPiece rolls again so the preview shows the piece after it.
			board = new int[12, 24];
			RenderLockedCells();
			RollNextShape();
			DrawNextPiece();
			linesSinceLevelUp = 0;
			SpawnPiece();
			// A reset restarts at the configured speed.
			gameTimer.Interval = speed;
			level = 1;
			score = 0m;
			levelLabel.Text = string.Format(StringResolver.Resolve(-356820608), level);
			scoreLabel.Text = score.ToString();
			// This call ends a pause; the timer starts below.
			SetPaused(value: false);
		}
		gameTimer.Start();
		playing = true;
	}

	/// <summary>
	/// Returns 3 minus the number of mask rows 0 and 1 that hold a filled cell. Example: a mask
	/// filled only in rows 1 and 2 gives 2, and one filled in rows 0 and 1 gives 1.
	/// </summary>
	public int GetTopPadding()
	{
		int result = 3;
		for (int row = 1; row >= 0; row--)
		{
			for (int column = 0; column < 4; column++)
			{
				if (1 == currentPiece[column, row])
				{
					result--;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 4 when mask row 3 has a filled cell, otherwise 3. MovePiece steps down only while
	/// position.Y &lt; 24 - extent, so with extent 4 the piece stops at Y = 20, with row 3 on board
	/// row 23.
	/// </summary>
	public int GetBottomExtent()
	{
		int result = 3;
		for (int i = 3; i < 4; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				if (1 == currentPiece[j, i])
				{
					result++;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 3 minus the number of mask columns 0 and 1 that hold a filled cell. A left step is
	/// allowed while position.X &gt; -(extent - 1). With only column 1 filled the extent is 2, so X
	/// reaches -1 and column 1 lands on board column 0.
	/// </summary>
	public int GetLeftExtent()
	{
		int result = 3;
		for (int column = 1; column >= 0; column--)
		{
			for (int row = 0; row < 4; row++)
			{
				if (1 == currentPiece[column, row])
				{
					result--;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 2 plus the number of mask columns 2 and 3 that hold a filled cell. A right step is
	/// allowed while position.X &lt; 12 - extent. With both columns filled the extent is 4, so X
	/// stops at 8 and column 3 lands on board column 11.
	/// </summary>
	public int GetRightExtent()
	{
		int result = 2;
		for (int i = 2; i < 4; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				if (1 == currentPiece[i, j])
				{
					result++;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Copies each filled mask cell into board at position. Returns false when any filled cell lies
	/// above or left of the board, though the other cells are still written.
	/// </summary>
	public bool LockPiece()
	{
		bool placed = true;
		try
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					int cellX = position.X + j;
					int cellY = position.Y + i;
					if (1 == currentPiece[j, i])
					{
						if (cellX < 0 || cellY < 0)
						{
							placed = false;
						}
						else
						{
							board[cellX, cellY] = currentPiece[j, i];
						}
					}
				}
			}
		}
		catch (System.Exception ex)
		{
			ErrorReporter.Report(this, ex);
		}
		return placed;
	}

	/// <summary>
	/// Direction 2 moves left, 4 right and 8 down. The extent check runs first, then each filled
	/// cell is tested against the board cell it would move into. A block returns false and leaves
	/// position unchanged. Any other direction moves nothing, redraws and returns true.
	/// </summary>
	public bool MovePiece(int direction)
	{
		try
		{
			if (direction == 2)
			{
				try
				{
					int leftExtent = GetLeftExtent();
					if (position.X > -(leftExtent - 1))
					{
						for (int row = 0; row < 4; row++)
						{
							for (int column = 0; column < 4; column++)
							{
								int cellX = position.X + column;
								int cellY = position.Y + row;
								// Mask cells above the board (cellY < 0) are not tested, so a
								// piece can slide sideways while partly above the top.
								if (0 <= cellX && 0 <= cellY && cellX + 1 <= 12 && 1 == currentPiece[column, row] && 1 == board[cellX - 1, cellY])
								{
									return false;
								}
							}
						}
						position.X--;
					}
					else
					{
						return false;
					}
				}
				catch (System.Exception ex)
				{
					throw ex;
				}
			}
			else if (direction == 4)
			{
				try
				{
					int rightExtent = GetRightExtent();
					if (position.X < 12 - rightExtent)
					{
						for (int row = 0; row < 4; row++)
						{
							for (int column = 0; column < 4; column++)
							{
								int cellX = position.X + column;
								int cellY = position.Y + row;
								if (0 <= cellX && 0 <= cellY && 1 == currentPiece[column, row] && 1 == board[cellX + 1, cellY])
								{
									return false;
								}
							}
						}
						position.X++;
					}
					else
					{
						return false;
					}
				}
				catch (System.Exception ex)
				{
					throw ex;
				}
			}
			else if (direction == 8)
			{
				try
				{
					int bottomExtent = GetBottomExtent();
					if (position.Y < 24 - bottomExtent)
					{
						for (int row = 0; row < 4; row++)
						{
							for (int column = 0; column < 4; column++)
							{
								int cellX = position.X + column;
								int cellY = position.Y + row;
								if (0 <= cellX && 0 <= cellY && 1 == currentPiece[column, row] && 1 == board[cellX, cellY + 1])
								{
									// Writes the blocking cell's value and coordinates to the
									// console before reporting the step as blocked.
									System.Console.WriteLine(StringResolver.Resolve(-356820557) + board[cellX, cellY + 1] + StringResolver.Resolve(-356820900) + cellX + StringResolver.Resolve(-356820913) + cellY);
									return false;
								}
							}
						}
						position.Y++;
					}
					else
					{
						return false;
					}
				}
				catch (System.Exception ex)
				{
					throw ex;
				}
			}
			RenderBoard();
			return true;
		}
		catch (System.Exception ex)
		{
			// Exceptions rethrown by the inner handlers end here; the move counts as blocked.
			ErrorReporter.Report(this, ex);
			return false;
		}
	}

	public bool RotatePiece()
	{
		try
		{
			// The next rotation is built into a fresh mask and adopted only when every filled cell
			// lands on an empty cell inside the board. A filled cell above row 0 rejects the turn,
			// so a piece cannot rotate while such a cell is above the board.
			int[,] rotated = new int[4, 4];
			int nextRotation = 0;
			try
			{
				for (int i = 0; i < 4; i++)
				{
					for (int j = 0; j < 4; j++)
					{
						// Steps go 0 to 1 to 2 to 3; from 3, nextRotation keeps its initial 0.
						if (rotation < 3)
						{
							nextRotation = rotation + 1;
						}
						new PieceBuilder().BuildPiece(currentShape, nextRotation, ref rotated);
					}
				}
			}
			catch (System.Exception ex)
			{
				ErrorReporter.Report(this, ex);
				throw ex;
			}
			try
			{
				for (int row = 0; row < 4; row++)
				{
					for (int column = 0; column < 4; column++)
					{
						if (1 != rotated[column, row])
						{
							continue;
						}
						int cellX = position.X + column;
						int cellY = position.Y + row;
						if (cellY >= 0)
						{
							if (cellX >= 0)
							{
								if (cellY <= 23)
								{
									if (cellX <= 11)
									{
										if (1 == board[cellX, cellY])
										{
											return false;
										}
										continue;
									}
									return false;
								}
								return false;
							}
							return false;
						}
						return false;
					}
				}
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
			// The piece and rotation are swapped only after all checks pass, so a rejected turn
			// changes neither.
			currentPiece = rotated;
			rotation = nextRotation;
			RenderBoard();
			return true;
		}
		catch (System.Exception ex)
		{
			ErrorReporter.Report(this, ex);
			return false;
		}
	}

	/// <summary>
	/// Scans upward from row 23 and stops at the first row with no filled cells. A full row is
	/// removed by shifting every row above it down by one and emptying row 0. Row is not
	/// decremented, so the row that dropped in is checked again. Example: with rows 22 and 23 full,
	/// row 23 is cleared twice, giving 2.
	/// </summary>
	public int ClearFullRows()
	{
		int result = 0;
		try
		{
			int row = 23;
			while (row >= 0)
			{
				int filled = 0;
				for (int i = 0; i < 12; i++)
				{
					if (1 == board[i, row])
					{
						filled++;
					}
				}
				if (filled == 0)
				{
					break;
				}
				if (12 != filled)
				{
					row--;
					continue;
				}
				result++;
				for (int y = row; y >= 0; y--)
				{
					for (int j = 0; j < 12; j++)
					{
						if (y > 0)
						{
							board[j, y] = board[j, y - 1];
						}
						else
						{
							board[j, 0] = 0;
						}
					}
				}
			}
		}
		catch (System.Exception ex)
		{
			ErrorReporter.Report(this, ex);
		}
		return result;
	}

	public void RollNextShape()
	{
		// Next(7) yields a shape index from 0 to 6.
		int shape = random.Next(7);
		BuildNextShape(shape);
	}

	public void BuildNextShape(int shape)
	{
		new PieceBuilder().BuildPiece(shape, 0, ref nextPiece);
		nextShape = shape;
		DrawNextPiece();
	}

	/// <summary>
	/// Repaints settled cells first, which also erases the old piece's falling image. The preview
	/// piece is then placed at column 4, row -2, with its top two mask rows above the board, and a
	/// fresh preview is rolled.
	/// </summary>
	public void SpawnPiece()
	{
		try
		{
			RenderLockedCells();
			currentPiece = nextPiece;
			currentShape = nextShape;
			rotation = 0;
			position.X = 4;
			position.Y = -2;
			RollNextShape();
		}
		catch (System.Exception ex)
		{
			ErrorReporter.Report(this, ex);
		}
	}

	protected void OnGameTick(object sender, System.EventArgs e)
	{
		try
		{
			AdvanceFrame();
		}
		catch (System.Exception ex)
		{
			ErrorReporter.Report(this, ex);
		}
	}

	/// <summary>
	/// One gravity step, used both by the timer and by the Down key.
	/// </summary>
	protected void AdvanceFrame()
	{
		if (MovePiece(8))
		{
			return;
		}
		// False from LockPiece means part of the piece is above the board, and the game ends
		// through the last lines of this method.
		if (LockPiece())
		{
			int cleared = ClearFullRows();
			linesSinceLevelUp += cleared;
			// Example: 2 lines carried plus 2 cleared makes 4, so one level is gained, the
			// interval drops by 10 ms and 1 line carries over. Only one level is gained per lock,
			// even when the count reaches 6.
			if (3 <= linesSinceLevelUp)
			{
				linesSinceLevelUp -= 3;
				// Levelling never takes the interval to 10 ms or below, and level stops at 99.
				if (10 < gameTimer.Interval)
				{
					gameTimer.Interval -= 10;
				}
				if (level < 99)
				{
					level++;
				}
				levelLabel.Text = string.Format(StringResolver.Resolve(-356820608), level);
			}
			decimal points = 0m;
			switch (cleared)
			{
			case 1:
				points = 10m;
				break;
			case 2:
				points = 50m;
				break;
			case 3:
				points = 100m;
				break;
			case 4:
				points = 200m;
				break;
			}
			// The score is capped at this value rather than growing past it.
			decimal maxScore = 99999999999999999999m;
			if (maxScore < score + points)
			{
				score = maxScore;
			}
			else
			{
				score += points;
			}
			scoreLabel.Text = score.ToString();
			int topPadding = GetTopPadding();
			// A new piece spawns only when columns 5 to 8 of row 0 are empty and position.Y +
			// cleared + topPadding - 1 is not negative. Example: a piece locked at Y = -1, padding
			// 2, with no lines cleared gives 0, so play goes on.
			if (1 != board[5, 0] && 1 != board[6, 0] && 1 != board[7, 0] && 1 != board[8, 0] && position.Y + cleared + topPadding - 1 >= 0)
			{
				SpawnPiece();
				return;
			}
			// On game over the mask is zeroed and only settled cells are repainted, so no falling
			// piece stays drawn.
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					currentPiece[j, i] = 0;
				}
			}
			RenderLockedCells();
			nextPiecePanel.Refresh();
			StopGame(raiseGameOver: true);
			return;
		}
		// Reached when LockPiece returned false.
		RenderLockedCells();
		nextPiecePanel.Refresh();
		StopGame(raiseGameOver: true);
	}

	public void StopTimer()
	{
		gameTimer.Stop();
	}

	/// <summary>
	/// Without raiseGameOver only the timer stops and playing keeps its value. With it, the
	/// handlers run before playing is cleared, so during the handlers IsPlaying still returns true.
	/// </summary>
	public void StopGame(bool raiseGameOver)
	{
		StopTimer();
		if (raiseGameOver)
		{
			gameOverHandler?.Invoke(this, new System.EventArgs());
			playing = false;
		}
	}

	/// <summary>
	/// Disposes any earlier cells before rebuilding both grids, so repeated calls do not stack
	/// PictureBoxes.
	/// </summary>
	public void CreateBoardCells()
	{
		if (!base.DesignMode)
		{
			if (boardCells != null)
			{
				foreach (System.Windows.Forms.PictureBox oldCell in boardCells)
				{
					oldCell.Dispose();
				}
			}
			boardPanel.Controls.Clear();
			// Each cell is 16 pixels and sits at column * 16, row * 16, so the grid covers 192 by
			// 384 pixels of boardPanel.
			boardCells = new System.Windows.Forms.PictureBox[12, 24];
			for (int i = 0; i < 24; i++)
			{
				for (int j = 0; j < 12; j++)
				{
					boardCells[j, i] = new System.Windows.Forms.PictureBox();
					boardCells[j, i].Visible = true;
					boardCells[j, i].Width = 16;
					boardCells[j, i].Height = 16;
					boardCells[j, i].Left = j * 16;
					boardCells[j, i].Top = i * 16;
					boardCells[j, i].BorderStyle = System.Windows.Forms.BorderStyle.None;
					boardPanel.Controls.Add(boardCells[j, i]);
				}
			}
			if (nextCells != null)
			{
				foreach (System.Windows.Forms.PictureBox oldCell in nextCells)
				{
					oldCell.Dispose();
				}
			}
			nextPiecePanel.Controls.Clear();
			int gridSize = 4;
			int cellSize = 16;
			nextCells = new System.Windows.Forms.PictureBox[gridSize, gridSize];
			// x and y grow before each cell is placed, so the first preview cell sits at (16, 16)
			// and the grid spans 16 to 79 on both axes. The cells stay hidden until DrawNextPiece
			// shows them.
			int x = 0;
			for (int column = 0; column < gridSize; column++)
			{
				x += cellSize;
				int y = 0;
				for (int row = 0; row < gridSize; row++)
				{
					y += cellSize;
					nextCells[column, row] = new System.Windows.Forms.PictureBox();
					System.Windows.Forms.PictureBox cell = nextCells[column, row];
					cell.Location = new System.Drawing.Point(x, y);
					cell.Size = new System.Drawing.Size(cellSize, cellSize);
					cell.Visible = false;
					nextPiecePanel.Controls.Add(cell);
				}
			}
		}
	}

	/// <summary>
	/// Gives every preview cell the new image and shows only the cells the mask fills. Relies on
	/// nextCells having been built by CreateBoardCells.
	/// </summary>
	public void DrawNextPiece()
	{
		if (nextPiece == null)
		{
			return;
		}
		try
		{
			nextSection.SuspendLayout();
			ImageComponent images = new ImageComponent();
			Image previousImage = nextImage;
			// The clone is taken before the ImageComponent is disposed, so the control holds its
			// own copy; that copy is disposed when the next preview replaces it.
			nextImage = (Image)images.GetImage(nextShape).Clone();
			images.Dispose();
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					nextCells[j, i].Image = nextImage;
					try
					{
						nextCells[j, i].Visible = 1 == nextPiece[j, i];
					}
					catch (System.Exception)
					{
					}
				}
			}
			// Every preview cell now shows the new image, so the previous one is no longer drawn.
			previousImage?.Dispose();
		}
		finally
		{
			nextSection.ResumeLayout();
		}
	}

	/// <summary>
	/// The first pass hides each visible cell that board marks empty and that does not show
	/// blockImage, which wipes the previous frame. The second pass shows the piece's filled cells
	/// that lie on the board. Does nothing before CreateBoardCells has run.
	/// </summary>
	public void RenderBoard()
	{
		if (boardCells == null)
		{
			return;
		}
		ImageComponent images = new ImageComponent();
		Image previousImage = currentImage;
		currentImage = (Image)images.GetImage(currentShape).Clone();
		images.Dispose();
		try
		{
			for (int i = 0; i < 24; i++)
			{
				for (int j = 0; j < 12; j++)
				{
					try
					{
						if (1 != board[j, i] && boardCells[j, i].Visible && boardCells[j, i].Image != blockImage)
						{
							boardCells[j, i].Image = null;
							boardCells[j, i].Visible = false;
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
			// No cell still shown holds the previous frame's image now.
			previousImage?.Dispose();
			int drawn = 0;
			for (int row = 0; row < 4; row++)
			{
				for (int column = 0; column < 4; column++)
				{
					int cellX = column + position.X;
					int cellY = row + position.Y;
					try
					{
						if (0 <= cellX && cellX < 12 && 0 <= cellY && cellY < 24)
						{
							if (1 == currentPiece[column, row])
							{
								boardCells[cellX, cellY].Image = currentImage;
								boardCells[cellX, cellY].Visible = true;
								drawn++;
								// A piece has four filled cells, so the method returns once four
								// are drawn and later mask cells are not visited.
								if (drawn == 4)
								{
									return;
								}
							}
							else if (boardCells[cellX, cellY].Image == currentImage && boardCells[cellX, cellY].Visible)
							{
								// Hides a cell in the piece's 4-by-4 area that the mask leaves
								// empty but that still shows this frame's image.
								boardCells[cellX, cellY].Visible = false;
							}
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
		}
		catch (System.Exception ex)
		{
			ErrorReporter.Report(this, ex);
		}
	}

	/// <summary>
	/// Shows blockImage on each filled board cell and hides every other cell, which also removes
	/// the falling piece until RenderBoard draws it again.
	/// </summary>
	public void RenderLockedCells()
	{
		try
		{
			for (int i = 0; i < 24; i++)
			{
				for (int j = 0; j < 12; j++)
				{
					if (1 == board[j, i])
					{
						boardCells[j, i].Image = blockImage;
						boardCells[j, i].Visible = true;
					}
					else if (boardCells[j, i].Visible)
					{
						boardCells[j, i].Visible = false;
					}
				}
			}
		}
		catch (System.Exception ex)
		{
			ErrorReporter.Report(this, ex);
		}
	}

	private void OnControlResize(object sender, System.EventArgs e)
	{
		ViewSettings.Apply(this);
	}

	protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
	{
		// While paused only F1–F5 and Return get through.
		if (paused && System.Windows.Forms.Keys.F1 != keyData && System.Windows.Forms.Keys.F2 != keyData && System.Windows.Forms.Keys.F3 != keyData && System.Windows.Forms.Keys.F4 != keyData && System.Windows.Forms.Keys.F5 != keyData && System.Windows.Forms.Keys.Return != keyData)
		{
			return false;
		}
		// 256 is the Win32 WM_KEYDOWN message; only key-down messages move or rotate the piece.
		if (msg.Msg == 256)
		{
			if (keyData == System.Windows.Forms.Keys.Return)
			{
				// Return reapplies the pause setting. When the game is not paused, this resumes
				// the timer of a game still in play without a reset.
				ApplyPause();
			}
			// With no game in play, only F1 to F5 and Return get past this check. The F keys are
			// not handled here and go on to the base class.
			if (!playing && System.Windows.Forms.Keys.F1 != keyData && System.Windows.Forms.Keys.F2 != keyData && System.Windows.Forms.Keys.F3 != keyData && System.Windows.Forms.Keys.F4 != keyData && System.Windows.Forms.Keys.F5 != keyData && System.Windows.Forms.Keys.Return != keyData)
			{
				return false;
			}
			if (keyData == System.Windows.Forms.Keys.Left)
			{
				MovePiece(2);
			}
			else if (keyData == System.Windows.Forms.Keys.Right)
			{
				MovePiece(4);
			}
			else if (keyData == System.Windows.Forms.Keys.Down)
			{
				// Down runs a full gravity step, so it can lock the piece, clear rows and score
				// just as a tick does.
				AdvanceFrame();
			}
			else if (keyData == System.Windows.Forms.Keys.Space && currentShape != 1)
			{
				// Shape 1 is not rotated.
				RotatePiece();
			}
		}
		// Every key that gets this far repaints the board panel before normal handling.
		boardPanel.Refresh();
		return base.ProcessCmdKey(ref msg, keyData);
	}

	private void OnKeyInputKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
	}

	/// <summary>
	/// A compare-and-swap loop retries whenever another thread changed the field in between, so no
	/// concurrent add or remove is lost.
	/// </summary>
	internal void AddGameOverHandler(GameOverHandler handler)
	{
		GameOverHandler current = gameOverHandler;
		GameOverHandler previous;
		do
		{
			previous = current;
			GameOverHandler value = (GameOverHandler)System.Delegate.Combine(previous, handler);
			current = System.Threading.Interlocked.CompareExchange(ref gameOverHandler, value, previous);
		}
		while ((object)current != previous);
	}

	/// <summary>
	/// Uses the same retry loop as AddGameOverHandler, removing the handler instead of adding it.
	/// </summary>
	internal void RemoveGameOverHandler(GameOverHandler handler)
	{
		GameOverHandler current = gameOverHandler;
		GameOverHandler previous;
		do
		{
			previous = current;
			GameOverHandler value = (GameOverHandler)System.Delegate.Remove(previous, handler);
			current = System.Threading.Interlocked.CompareExchange(ref gameOverHandler, value, previous);
		}
		while ((object)current != previous);
	}
}
