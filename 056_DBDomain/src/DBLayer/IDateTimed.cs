/*
 * Contract for entities exposing a settable DT timestamp.
 */
using System;

using DBLayer;
using DBLayer.Interfaces;

namespace DBLayer
{
  public interface IDateTimed
  {
    DateTime DT { get; set; }
  }
}
