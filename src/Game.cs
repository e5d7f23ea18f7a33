/// <summary>
/// Counts kills: Kill adds one to the nested Enemy's kills field.
/// </summary>
public class Game {
	public Enemy enemy = new Enemy ();

	public void Kill () {
		enemy.kills++;
	}

	public class Enemy {
		public int kills = 0;
	}
}
