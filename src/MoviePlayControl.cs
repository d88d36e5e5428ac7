/*
 * Wraps a MoviePlayer on the same object. SetMoviesPath finds that player and gives it a one-entry
 * streaming movie list. The other methods forward play, pause, stop and reload calls, and they do
 * so only once a player has been found.
 */
using UnityEngine;

public class MoviePlayControl : MonoBehaviour
{
	MoviePlayer.Movie customMovie;
	
	
	MoviePlayer m_MoviePlayer = null;
	
	void Start () {
		
		
	}
	
	void Update () {
		
	}
	
	//设置视频路径
	public void SetMoviesPath(string moviePath)
	{
		// A null or empty path returns before the player is looked up, so the other methods remain
		// no-ops.
		if(moviePath == null || moviePath.Equals(string.Empty)  ){
			ADLog.Log("aaaaaaaaaaa");
			return;
		}
		if(m_MoviePlayer == null){
			m_MoviePlayer = GetComponent<MoviePlayer> ();
			ADLog.Log("bbbbbbbbb");
		}
		
		ADLog.Log("cccccc  "  +  m_MoviePlayer);
		ADLog.Log("dddddd  "  +  (m_MoviePlayer == null));
		customMovie = new MoviePlayer.Movie();
		customMovie.MovieFile = moviePath;
		customMovie.Type = MoviePlayer.Movie_Type.STREAMING;
		// Any existing list is replaced by a single entry, which loadNext later edits in place.
		m_MoviePlayer.Movies = new  MoviePlayer.Movie[1];
		m_MoviePlayer.Movies[0] = customMovie;
		ADLog.Log("eeeee"  + m_MoviePlayer.Movies[0]);
		ADLog.Log("============0000000000000000000000000000000000000000000000==========");
	}
	
	public void startPlayMoive()
	{
		if(m_MoviePlayer != null)
			m_MoviePlayer.PlayMovie();
	}
	
	public void play()
	{
		if( m_MoviePlayer != null )
			m_MoviePlayer.Play();
	}
	
	public void pause()
	{
		if(m_MoviePlayer != null )
			m_MoviePlayer.Pause();
	}
	
	public void stop()
	{
		if(m_MoviePlayer != null)
			m_MoviePlayer.Stop();
	}
	
	public void loadNext(string moviePath)
	{
		if(m_MoviePlayer != null )
		{
			m_MoviePlayer.Stop();
			// Only slot 0's file changes, so the streaming type set in SetMoviesPath carries over.
			m_MoviePlayer.Movies[0].MovieFile = moviePath;
			m_MoviePlayer.PlayMovie();
		}
	}
	
	public void testLoadMovie()
	{
		loadNext("/storage/emulated/0/ElbeRo/89EAC98347074305A86A6F1AA24687BE/test2.mov");
	}
}
