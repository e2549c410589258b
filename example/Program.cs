// The example host's start: loads scene 0, then carries out one command a line from standard input.
var player = new Player();
string line;
while ((line = System.Console.ReadLine()) != null)
	player.Do(line);
