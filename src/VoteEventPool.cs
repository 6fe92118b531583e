/*
 * Tallies votes for a fixed set of GameEvent choices in m_iVotes, which is kept index for index
 * with m_oEvents. It picks a winner by highest count and breaks ties at random.
 */
using UnityEngine;

public class VoteEventPool
{
    public GameEvent[] m_oEvents;
    public int[] m_iVotes;

    public VoteEventPool(GameEvent[] oEvents)
    {
        m_oEvents = oEvents;
        // Creates one count per event, each starting at zero.
        m_iVotes = new int[oEvents.Length];
    }

    public int AllVotesCount()
    {
        int l_iCount = 0;

        for (int iEvent = 0; iEvent < m_iVotes.Length; iEvent++)
        {
            l_iCount += m_iVotes[iEvent];
        }

        return l_iCount;
    }

    public GameEvent GetWinningEvent()
    {
        // At least one event is needed; an empty array makes this index throw.
        GameEvent l_oGameEvent = m_oEvents[0];
        int l_iNbVote = m_iVotes[0];

        for (int iEvent = 1; iEvent < m_iVotes.Length; iEvent++)
        {
            // A tie is a coin flip against the current leader, so the odds across a tie are
            // uneven. With votes [3,3,3], event 2 wins half the time and events 0 and 1 win a
            // quarter each.
            if(l_iNbVote < m_iVotes[iEvent] || (l_iNbVote == m_iVotes[iEvent] && Random.value > .5f))
            {
                l_oGameEvent = m_oEvents[iEvent];
                l_iNbVote = m_iVotes[iEvent];
            }
        }

        return l_oGameEvent;
    }
}
