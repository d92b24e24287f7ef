/*
 * Runs the turn cycle of the card game on the gameplay screen. HandleAI picks a card for a
 * computer player and sets how long to wait. TurnTimer counts ticks and, when the wait runs out,
 * plays the selected card and starts its flight animation. CardPlayed then clears the cardPlayed
 * flag, applies the card to the running total, handles a total over 99, draws a replacement and
 * passes the turn. The methods share screen fields, chiefly totalTemp, turnTimer, compPlayTimer,
 * compTurnDone, cardSelected and tempTopCardTex, while DealCards and PickUpCard draw from the host
 * player's deck and the smaller methods step rotations and the card-off animation.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace LanvaVik {
  internal partial class GameplayScreen {

     /// <summary>
     /// Decides the move of each computer player whose turn it is once no animation runs. It only
     /// writes cardSelected, oneElevenChoice and the timers, and setting compTurnDone stops it from
     /// deciding again until CardPlayed clears the flag for the next turn.
     /// </summary>
     public void HandleAI() {
    for (int j = 0; j < players.Count(); j++) {
      if (!players[j].humanPlayer) {
        // thingToPlay ends as the lowest effective value in hand, where 9 counts as 0, 4 as -1 and
        // 10 as -2; choice ends as the highest card that is none of 9, 4 or 10.
        int thingToPlay = 0;
        int choice = 0;
        if (players[j].myTurn && !players[j].eliminated && !animateCardPlayed && !animateHandRot && !compTurnDone) {
          for (int k = 0; k < players[j].playerCards.Count(); k++) {
            if (k == 0) { // low card
              thingToPlay = players[j].playerCards[k];
              if (players[j].playerCards[k] != 9 && players[j].playerCards[k] != 4 && players[j].playerCards[k] != 10) {
                choice = players[j].playerCards[k];
              }
            }
            if (choice < players[j].playerCards[k] && players[j].playerCards[k] != 9 && players[j].playerCards[k] != 4 && players[j].playerCards[k] != 10) {
              choice = players[j].playerCards[k];
            }
            // Example: hand 9, 5, 12 gives thingToPlay 0 from the 9 and choice 12; a later plain
            // card never replaces a value of 0 or below because of the greater-than test below.
            if (players[j].playerCards[k] == 9) { // if you play 9 it will return to zero
              thingToPlay = Math.Min(thingToPlay, 0);
            } else if (players[j].playerCards[k] == 4) { // if you play 4, it will be -1

              thingToPlay = Math.Min(thingToPlay, -1);

            } else if (players[j].playerCards[k] == 10) { // if you play 10, it will be -2

              thingToPlay = Math.Min(thingToPlay, -2);

            }
            if (thingToPlay > players[j].playerCards[k]) { // keep the lowest value
              thingToPlay = players[j].playerCards[k];
            }
          }
          // choice stays 0 only when every card is a 9, 4 or 10, and it then falls back to the
          // first card.
          if (choice == 0) {
            choice = players[j].playerCards[0];
          }
          // under 90
          if (totalTemp < 90) {
            // special cases maybe human sucky logic
            if (totalTemp < 89) {
              // Below 89, holding a 1 while the best plain card is under 11 makes the 1 the move,
              // with oneElevenChoice set so TurnTimer takes the 1-card path.
              for (int i = 0; i < players[j].playerCards.Count(); i++) {
                if (players[j].playerCards[i] == 1) {
                  if (choice < 11) {
                    players[j].cardSelected = i;
                    players[j].oneElevenChoice = true;
                    turnTimer = 0;
                    compTurnDone = true;
                  } else if (choice == 1) {
                    players[j].cardSelected = i;
                    players[j].oneElevenChoice = true;
                    turnTimer = 0;
                    compTurnDone = true;
                  }
                }
              }
            }
            // The branches below run only when the 1 rule picked nothing.
            if (!players[j].oneElevenChoice) {
              // Taken when the best plain card is 12 and the lowest card is a 9, 4, 10 or 12.
              // randNum.Next(100) returns 0 to 99, so the test below passes for 71 of the 100
              // values.
              if ((thingToPlay <= 0 || thingToPlay == 12) && choice == 12) { // 70% chance to go with 12, else to other logic for human sucky
                int randomLogic = randNum.Next(100);
                if (randomLogic <= 70) {
                  // Every 12 in hand is matched, so the last 12 found is the one selected.
                  for (int i = 0; i < players[j].playerCards.Count(); i++) {
                    if (players[j].playerCards[i] == 12) {
                      players[j].cardSelected = i;
                      turnTimer = 0;
                      compTurnDone = true;
                    }
                  }
                } else {
                  // The effective value is turned back into its card face so it can be matched
                  // against the hand.
                  int tempVariableMakesSameChoiceLess = 0;
                  if (thingToPlay == 0) {
                    thingToPlay = 9;
                  } else if (thingToPlay == -1) {
                    thingToPlay = 4;
                  } else if (thingToPlay == -2) {
                    thingToPlay = 10;
                  }
                  int percentChance = randNum.Next(100);

                  // For each card that is neither the lowest nor the best plain card, a 10 percent
                  // roll selects a 12 and otherwise the last card that is not 12, 9, 4 or 10. Each
                  // miss bumps the counter, and once it reaches 3 the lowest card is selected
                  // instead; later selections overwrite earlier ones.
                  for (int k = 0; k < players[j].playerCards.Count(); k++) {
                    if (players[j].playerCards[k] != thingToPlay && players[j].playerCards[k] != choice) {
                      for (int i = 0; i < players[j].playerCards.Count(); i++) {
                        if (percentChance < 10) {
                          if (players[j].playerCards[i] == 12) { // same card give up
                            players[j].cardSelected = i;
                            turnTimer = 0;
                            compTurnDone = true;
                          } else {
                            tempVariableMakesSameChoiceLess++;
                          }
                        } else {
                          if (players[j].playerCards[i] != 12 && players[j].playerCards[i] != 9 && players[j].playerCards[i] != 4 && players[j].playerCards[i] != 10) {

                            players[j].cardSelected = i;
                            turnTimer = 0;
                            compTurnDone = true;


                          }
                        }
                      }
                    } else {
                      tempVariableMakesSameChoiceLess++;
                    }
                    if (tempVariableMakesSameChoiceLess >= 3) {
                      for (int i = 0; i < players[j].playerCards.Count(); i++) { // play the number that will help me
                        if (players[j].playerCards[i] == thingToPlay) {

                          players[j].cardSelected = i;
                          turnTimer = 0;
                          compTurnDone = true;


                        }
                      }
                    }
                  }
                }
              } else if (choice == 12) { // normal play choice low for 12
                             // Example: hand 3, 12, 7 gives thingToPlay 3 and choice 12; choice is
                             // recomputed as the highest plain card other than 12, here 7, and
                             // that card is selected.
                             choice = 0;
                for (int i = 0; i < players[j].playerCards.Count(); i++) {
                  if (!(players[j].playerCards[i] == 12) && (choice < players[j].playerCards[i])) {
                    if (players[j].playerCards[i] != 9 && players[j].playerCards[i] != 4 && players[j].playerCards[i] != 10) {
                      choice = players[j].playerCards[i];
                    }
                  }
                }
                for (int i = 0; i < players[j].playerCards.Count(); i++) {
                  if (players[j].playerCards[i] == choice) {
                    players[j].cardSelected = i;
                    turnTimer = 0;
                    compTurnDone = true;
                  }
                }
              } else { // normal play choice
                // choice can be 4 or 9 here only after the fallback above. Example: hand 4, 10, 9
                // gives choice 4 and thingToPlay -2, so the 10 is played.
                if ((thingToPlay == -2) && (choice == 4 || choice == 9)) { // 10 special cases
                  choice = 10;
                }
                for (int i = 0; i < players[j].playerCards.Count(); i++) {
                  if (players[j].playerCards[i] == choice) {
                    players[j].cardSelected = i;
                    turnTimer = 0;
                    compTurnDone = true;
                  }
                }
              }
            }
          } else { // 90 - 99
            // difference is how much can still be added without passing 99; at 95 it is 4, so only
            // a card from 1 to 4 passes the first two tests.
            int difference = 99 - totalTemp;
            if (choice <= difference && choice > 0) { // normal play for high temp

              for (int i = 0; i < players[j].playerCards.Count(); i++) { // play the number
                if (players[j].playerCards[i] == choice) {

                  players[j].cardSelected = i;
                  turnTimer = 0;
                  compTurnDone = true;

                }
              }
            } else if (thingToPlay <= difference && thingToPlay > 0) {
              for (int i = 0; i < players[j].playerCards.Count(); i++) { // play the number
                if (players[j].playerCards[i] == thingToPlay) {

                  players[j].cardSelected = i;
                  turnTimer = 0;
                  compTurnDone = true;

                }
              }
            } else if (thingToPlay <= 0) { // minus cases get numbers that will add
              if (thingToPlay == 0) { // adding cases
                thingToPlay = 9;
              } else if (thingToPlay == -1) {
                thingToPlay = 4;
              } else if (thingToPlay == -2) {
                thingToPlay = 10;
              }
              for (int i = 0; i < players[j].playerCards.Count(); i++) { // play the number that will help me
                if (players[j].playerCards[i] == thingToPlay) {

                  players[j].cardSelected = i;
                  turnTimer = 0;
                  compTurnDone = true;

                }
              }
            } else if (choice == 12) {      // special case
              for (int i = 0; i < players[j].playerCards.Count(); i++) { // play the number that will help me
                if (players[j].playerCards[i] == choice) {

                  players[j].cardSelected = i;
                  turnTimer = 0;
                  compTurnDone = true;

                }
              }
            } else {
              // With no card that keeps the total at 99 or below, the turn ends with whatever
              // index cardSelected already holds.
              turnTimer = 0;
              compTurnDone = true;
            }
          }
          // the quicker playing logic
          if (totalTemp < 90) {
            compPlayTimer = 30;
          } else {
            int playFaster = randNum.Next(4);
            if (playFaster == 0) {
              compPlayTimer = 30;
            } else if (playFaster == 1) {
              compPlayTimer = 60;
            } else if (playFaster == 2) {
              compPlayTimer = 120;
            } else {
              compPlayTimer = 180;
            }
          }
        }
      }
    }
  }

    /// <summary>
    /// Called repeatedly: counts ticks while no hand rotation or card-play animation runs, and
    /// plays the current player's selected card once turnTimer reaches compPlayTimer.
    /// </summary>
    public void TurnTimer() {
    if (!animateHandRot && !animateCardPlayed) {
      turnTimer++;
    }
    // Until a decision sets compTurnDone the limit is held at 360, so the shorter AI delay only
    // applies after HandleAI has chosen.
    if (!compTurnDone) { // its for the ai only
      compPlayTimer = 360;
    }
    if (turnTimer >= compPlayTimer) {
      soundBank.PlayCue("click");
      for (int i = 0; i < players.Count(); i++) {
        if (players[i].myTurn) {
          // An eliminated seat plays no card: waitTime counts the times the timer fires and, after
          // more than 360, cardPlayed is raised with the top card unchanged so the turn passes.
          if (players[i].eliminated) {
            waitTime++;
            if (waitTime > 360) {
              cardPlayed = true;
              tempTopCard = topCardPlayed;
              waitTime = 0;
            }
          } else {
            // The played value is kept so AnimateCardOff can show it while the slot already holds
            // the drawn replacement.
            if (players[i] == thisPlayer) {
              prevDealOffCard = thisPlayer.playerCards[thisPlayer.cardSelected];
              cardSelectAllow = false;
            }
            if (players[i].playerCards[players[i].cardSelected] == 1) {
              players[i].oneElevenSelect = true;
            }
            // PlaySelectedCard's result lands in tempTopCardTex[1] while topCardPlayed is put back
            // to the old top card kept in tempTopCardTex[0]; tempTopCard shows the old card unless
            // it is 0. A 1 comes back as -1 or -2, which CardPlayed counts as 11 or 1, and -2 sets
            // topCardIsOne.
            if (players[i].oneElevenSelect) {
              if (players[i].oneElevenChoice) {
                tempTopCardTex[0] = topCardPlayed;
                topCardPlayed = players[i].PlaySelectedCard(players[i].oneCardSelect);
                tempTopCardTex[1] = topCardPlayed;
                topCardPlayed = tempTopCardTex[0];
                if (tempTopCardTex[0] != 0) {
                  tempTopCard = tempTopCardTex[0];
                } else {
                  tempTopCard = tempTopCardTex[1];
                }
                cardPlayed = true;
                players[i].oneElevenChoice = false;
                if (tempTopCardTex[1] == -2) {
                  topCardIsOne = true;
                } else {
                  topCardIsOne = false;
                }
              } else {
                // Without a made choice, oneCardSelect is set before the 1 is played.
                players[i].oneCardSelect = true;
                tempTopCardTex[0] = topCardPlayed;
                topCardPlayed = players[i].PlaySelectedCard(players[i].oneCardSelect);
                tempTopCardTex[1] = topCardPlayed;
                topCardPlayed = tempTopCardTex[0];
                if (tempTopCardTex[0] != 0) {
                  tempTopCard = tempTopCardTex[0];
                } else {
                  tempTopCard = tempTopCardTex[1];
                }
                if (tempTopCardTex[1] == -2) {
                  topCardIsOne = true;
                } else {
                  topCardIsOne = false;
                }
                cardPlayed = true;

                players[i].oneElevenChoice = false;
              }
            } else {
              // Same capture for any other card; because topCardPlayed has already been restored,
              // the value passed to the host's used deck is the previous top card.
              tempTopCardTex[0] = topCardPlayed;
              topCardPlayed = players[i].PlaySelectedCard(players[i].oneCardSelect);
              tempTopCardTex[1] = topCardPlayed;
              topCardPlayed = tempTopCardTex[0];
              if (tempTopCardTex[0] != 0) {
                tempTopCard = tempTopCardTex[0];
              } else {
                tempTopCard = tempTopCardTex[1];
              }
              cardPlayed = true;

              for (int j = 0; j < players.Count(); j++) {
                if (players[j].isHost) {

                  players[j].AddToUsedDeck(topCardPlayed);

                }
              }
            }
          }
          // The card starts above the background when the old top card was a 9 and below it
          // otherwise, then its flight off the hand begins.
          if (!players[i].eliminated) {
            if (tempTopCardTex[0] == 9) {
              topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
            } else {
              topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 110);
            }
            if (tempTopCardTex[1] == 9 && tempTopCardTex[0] == 9) {
              topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
            }

            animateCardDown = false;
            animateCardUp = true;
            // environment is an offset into playerCardPos, so cardSelected plus environment is the
            // screen slot of the played card.
            tempCardSelectPos = playerCardPos[players[i].cardSelected + players[i].environment];
            tempCardSelected = players[i].cardSelected + players[i].environment;
            whoPlayedLast = i;
            animateCardOff = true;
            animateTopCard = false;
            animateCardPlayed = true;
            portalTravel = false;
          }
        }
      }
      // Reset here restarts the count whether or not a card was played.
      turnTimer = 0;
    }

  }

   /// <summary>
   /// Shuffles the host's deck, zeroes the three hand slots of every player and deals three cards
   /// in a row to each player still in, then resets each selection to the first slot.
   /// </summary>
   public void DealCards() {
    // shuffle the host's deck
    for (int i = 0; i < players.Count(); i++) {
      if (players[i].isHost) {
        players[i].GetDeck().ShuffleDeck(players[i].GetDeck().numCards);
      }
    }
    // clear every hand
    for (int i = 0; i < players.Count(); i++) {
      for (int j = 0; j < 3; j++) {
        players[i].playerCards[j] = 0;
      }
    }
    for (int i = 0; i < players.Count(); i++) {
      for (int j = 0; j < players.Count(); j++) {
        if (players[j].isHost) {
          for (int k = 0; k < 3; k++) {
            if (!players[i].eliminated) {
              players[i].AddCardToHand(players[j].GetDeck().GetNextCard());
            }
          }
        }
      }
      players[i].cardSelected = 0;
    }
  }

  /// <summary>
  /// GetNextCard returning -1 means the host's deck is empty, so it is reshuffled for the players
  /// still in and drawn again. Drawing a 1 sets oneElevenSelect and clears oneElevenChoice.
  /// </summary>
  public void PickUpCard(int whichPlayer) {
    for (int i = 0; i < players.Count(); i++) {
      if (players[i].isHost) {
        int card = players[i].GetDeck().GetNextCard();
        if (card == -1) {
          int remainingPlayers = 0;
          for (int j = 0; j < players.Count(); j++) {
            if (!players[j].eliminated) {
              remainingPlayers++;
            }
          }
          players[i].Reshuffle(remainingPlayers);
          card = players[i].GetDeck().GetNextCard();
        }
        players[whichPlayer].AddCardToHand(card);
        if (card == 1) {
          players[whichPlayer].oneElevenChoice = false;
          players[whichPlayer].oneElevenSelect = true;
        }
      }
    }
  }

  /// <summary>
  /// Applies the card in tempTopCardTex[1] for the current player, sets the portal animation
  /// targets, handles a total over 99, then draws a replacement and moves the turn.
  /// </summary>
  public void CardPlayed() {
    cardPlayed = false;
    oldTotalTemp = totalTemp;
    for (int i = 0; i < players.Count(); i++) {
      if (players[i].myTurn && !players[i].eliminated) {
        // A 4 only reverses play, and only with more than two players left; the total is not
        // changed.
        if (tempTopCardTex[1] == 4) {
          int tempCounter = 0;
          for (int j = 0; j < players.Count(); j++) {
            if (!players[j].eliminated) {
              tempCounter++;
            }
          }
          if (tempCounter > 2) { // change direction only when more than 2 players
            if (clockwisePlay) {
              clockwisePlay = false;
            } else {
              clockwisePlay = true;
            }
          }
          scaleArrowsUp = true;
        } else {
          // A 9 leaves the total alone. The card value is swapped for the amount to add and back,
          // so tempTopCardTex[1] keeps the card face: 10 takes 10 off, 11 adds 10, a 1 as -1 adds
          // 11 and as -2 adds 1, both left as 1, and 12 sets 99.
          if (tempTopCardTex[1] != 9) {
            if (tempTopCardTex[1] == 12) {
              totalTemp = 99;
            } else if (tempTopCardTex[1] == 10) {
              tempTopCardTex[1] = -10;
              totalTemp += tempTopCardTex[1];
              tempTopCardTex[1] = 10;
            } else if (tempTopCardTex[1] == 11) {
              tempTopCardTex[1] = 10;
              totalTemp += tempTopCardTex[1];
              tempTopCardTex[1] = 11;
            } else if (tempTopCardTex[1] == -1) {
              tempTopCardTex[1] = 11;
              totalTemp += tempTopCardTex[1];
              tempTopCardTex[1] = 1;
            } else if (tempTopCardTex[1] == -2) {
              tempTopCardTex[1] = 1;
              totalTemp += tempTopCardTex[1];
              tempTopCardTex[1] = 1;
            } else {
              totalTemp += tempTopCardTex[1];
            }
          }
        }
        // tempDiff is the rise in total, counted from zero when coming up from below zero. Each
        // point moves the portals 24 pixels left: 50 to 57 gives tempDiff 7 and pixelDistance
        // -168. Totals of 99 or more, or 0 or less, use fixed end positions.
        int tempTotalTemp = totalTemp;
        if (oldTotalTemp < 0) {
          if (totalTemp > 0) {
            tempDiff = totalTemp;
          } else {
            tempDiff = 0;
          }
        } else {
          tempDiff = totalTemp - oldTotalTemp;
        }
        pixelDistance = tempDiff * -24;
        if (totalTemp >= 99) {
          portalMoveTwoEndPos = new Vector2(378, 360);

          portalMoveEndPos = new Vector2(-1175, 360);

        } else if (totalTemp <= 0) {

          portalMoveTwoEndPos = new Vector2(2755, 360);
          portalMoveEndPos = new Vector2(1200, 360);

        } else {
          portalMoveEndPos = new Vector2(portalBackOneLoc.X + pixelDistance, portalBackOneLoc.Y);
          portalMoveTwoEndPos = new Vector2(portalBackTwoLoc.X + pixelDistance, portalBackTwoLoc.Y);

        }
        // totalTemp is put back to its old value and the new total is left in oldTotalTemp, so
        // from here on oldTotalTemp holds the result of this card.
        totalTemp = oldTotalTemp;
        oldTotalTemp = tempTotalTemp;
        portalBackSpeed = 0.0015f;
        // sameTemp marks a play that did not move the total, such as a 9 or a 4.
        if (totalTemp == oldTotalTemp) {
          sameTemp = true;
        }
        // Passing 99 costs the current player a bar; environment 0, 3, 6 or any other value picks
        // large stick 0, 1, 2 or 3, and no bars left marks the player as just eliminated before a
        // new round starts.
        if (oldTotalTemp > 99) {
          for (int j = 0; j < players.Count(); j++) {
            if (players[j].myTurn) {
              players[j].youLose = true;
              players[j].LoseABar();
              if (players[j].environment == 0) { // which large stick
                whichLargeStick = 0;
              } else if (players[j].environment == 3) {
                whichLargeStick = 1;
              } else if (players[j].environment == 6) {
                whichLargeStick = 2;
              } else {
                whichLargeStick = 3;
              }
              if (players[j].lanvaVikBars == 0) { // eliminated
                players[j].justEliminated = true;
              }
              SetReshuffleLocations(); // start animation reset for pick up

              newRound = true;
              portalBackSpeed = 0.0015f;
            }
          }
        }
      }
    }
    // Second pass: the current player draws a card, is kept in prevTurn and hands the turn on.
    for (int i = 0; i < players.Count(); i++) {
      if (players[i].myTurn) {
        if (!players[i].eliminated) {
          PickUpCard(i);
          // currDealOffCard is read from the local player's hand whoever played, for
          // AnimateCardOff to restore.
          currDealOffCard = thisPlayer.playerCards[thisPlayer.cardSelected];
        }

        if (!players[i].eliminated || players[i].justEliminated) {
          prevTurn = i;
        }
        players[i].myTurn = false;
        // Moves i one seat at a time in the current direction, skipping eliminated players. With
        // exactly two left the direction flips on each step while changeDirection is set, or is
        // forced clockwise after an elimination; with more left a round loser resets play to
        // clockwise.
        do {
          int remainingCounter = 0;
          for (int j = 0; j < players.Count(); j++) {
            if (!players[j].eliminated) {
              remainingCounter++;
            }
          }
          if (remainingCounter == 2 && !players[i].eliminated) {
            if (players[i].justEliminated) {
              clockwisePlay = true;
            } else {
              if (changeDirection) {
                if (clockwisePlay) {
                  clockwisePlay = false;
                } else {
                  clockwisePlay = true;
                }
              }
              changeDirection = true;
            }
          }
          if (remainingCounter > 2 && players[i].youLose) {
            clockwisePlay = true;
          }

          if (clockwisePlay) {
            i++;
          } else {
            i--;
          }
          // Clockwise play wraps after seat 3 to seat 0; the other way wraps to the last seat.
          if (clockwisePlay && i > 3) {
            i = 0;
          } else if (!clockwisePlay && i < 0) {
            i = players.Count() - 1;
          }

          if (!players[i].eliminated) {
            players[i].myTurn = true;
            nextTurn = i;
            turnTimer = 0;
            compTurnDone = false;
            nextPlayerSet = true;
          }
        } while (!nextPlayerSet);
        if (!animateCardBobRight) {
          animateCardBobRight = true;
        } else {
          animateCardBobRight = false;
        }
        dontMoveHand = false;
        nextPlayerSet = false;
        // break is needed because i now points at the next player, who has myTurn and would
        // otherwise be handled again.
        break;
      } else {
        // Set for each seat checked before the current player and cleared once one is found, so it
        // stays set only if no player has myTurn.
        dontMoveHand = true;
      }
    }
  }

  /// <summary>
  /// Eliminates the player who last took a turn once the total is over 99.
  /// </summary>
  public void CheckForLoss() {
    if (totalTemp > 99) {
      players[prevTurn].EliminatePlayer();
    }
  }

  /// <summary>
  /// Turns the direction arrows by 0.2 degrees per call, the way play is going.
  /// </summary>
  private void UpdateArrowRotation() {
    if (clockwisePlay) {
      arrowRot += MathHelper.ToRadians(.2f);
    } else {
      arrowRot -= MathHelper.ToRadians(.2f);
    }
  }

  /// <summary>
  /// Turns the hands by speed degrees per call, with the sign taken from the direction of play.
  /// </summary>
  private void UpdateHandsRotation(float speed) {
    if (clockwisePlay) {
      handsRot += MathHelper.ToRadians(speed);
    } else {
      handsRot += MathHelper.ToRadians(-speed);
    }
  }

  /// <summary>
  /// Shrinks the pause graphic by 0.02 per call while its scale is above 0.8.
  /// </summary>
  private void UpdatePause() {
    if (pauseScale > 0.8f) {
      pauseScale -= 0.02f;
    }

  }

  /// <summary>
  /// Moves the played card 20 pixels per call until it is off screen, then sets where it lands and
  /// hands over to the top-card animation. The whoosh plays once per card because playSoundOnce is
  /// only cleared when the card leaves.
  /// </summary>
  private void AnimateCardOff() {
    if (!playSoundOnce) {
      soundBank.PlayCue("whoosh");
      playSoundOnce = true;
    }
    // While the card flies, the local player's slot shows the played card rather than the
    // replacement drawn in CardPlayed.
    if (players[prevTurn] == thisPlayer) {
      thisPlayer.playerCards[thisPlayer.cardSelected] = prevDealOffCard;
    }
    // Seats with environment 0 or 9 send the card down past Y 1300; the others send it up past Y
    // -500.
    if (players[whoPlayedLast].environment == 0 || players[whoPlayedLast].environment == 9) { // fork in the road for up and down card animation
      if (playerCardPos[tempCardSelected].Y < 1300) {
        playerCardPos[tempCardSelected].Y += 20;
      } else {
        // After a round loss the card goes far off to the left for environments 0 and 3 and to the
        // right otherwise; else it returns to its slot.
        if (players[prevTurn].youLose) {
          if (players[prevTurn].environment == 0 || players[prevTurn].environment == 3) {
            endPos = new Vector2(deckPos.X - 1600, deckPos.Y + 1000);
          } else {
            endPos = new Vector2(deckPos.X + 1400, deckPos.Y + 1000);
          }
        } else {
          endPos = tempCardSelectPos;
        }
        cardDealSpeed = 0;
        animateCardOff = false;
        playSoundOnce = false;
        animateTopCard = true;
        // The slot goes back to the drawn card once the flight ends.
        if (players[prevTurn] == thisPlayer) {
          thisPlayer.playerCards[thisPlayer.cardSelected] = currDealOffCard;
        }
      }
    } else {
      if (playerCardPos[tempCardSelected].Y > -500) {
        playerCardPos[tempCardSelected].Y -= 20;
      } else {
        if (players[prevTurn].youLose) {
          if (players[prevTurn].environment == 0 || players[prevTurn].environment == 3) {
            endPos = new Vector2(deckPos.X - 1600, deckPos.Y + 1000);
          } else {
            endPos = new Vector2(deckPos.X + 1400, deckPos.Y + 1000);
          }
        } else {
          endPos = tempCardSelectPos;
        }
        cardDealSpeed = 0;
        animateCardOff = false;
        playSoundOnce = false;
        animateTopCard = true;
        if (players[prevTurn] == thisPlayer) {
          thisPlayer.playerCards[thisPlayer.cardSelected] = currDealOffCard;
        }
      }
    }
  }
}
}
