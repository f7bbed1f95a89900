/*
 * Chooses point-to-point (0x40, 64) or multicast (0x20, 32) by explicit values, so an unset field
 * holding 0 matches neither member.
 */
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum Multicast
    {
        [Display(Name = nameof(PointToPoint), ResourceType = typeof(UserInterface))]
        PointToPoint = 0x40/*"point-to-point"*/,
        [Display(Name = nameof(Multicast), ResourceType = typeof(UserInterface))]
        Multicast = 0x20/*"multicast"*/,
    }

}
