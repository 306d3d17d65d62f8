/*
 * Parses address lists into AddressWithSubnet values and tests whether an IP falls inside them. An
 * entry can be a single IP, an address with a prefix length, or an address with a dotted mask.
 * ParseSubnets splits the list and passes each entry to ParseSubnet, which turns a prefix length
 * into a mask through parseMask and MaskByBits. InsideNetwork then compares the network addresses
 * that result from ANDing with the mask.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;

namespace BrariNo
{
  public static class IPUtils
  {
    private static readonly char[] ADDRESS_BASE_SPLITTERS = new[] { ';', ',', ' ' };
    private static readonly int MIN_MASK_BITS = 2;
    private static readonly int MAX_MASK_BITS = 31;
    public static IPAddress GetNetworkAddress(this IPAddress address, IPAddress subnetMask)
    {
      var addressBytes = address.GetAddressBytes();
      var subnetMaskBytes = subnetMask.GetAddressBytes();
      if (addressBytes.Length != subnetMaskBytes.Length)
        throw new ArgumentException("Lengths of IP address and subnet mask do not match");

      var broadcastAddress = new byte[addressBytes.Length];
      for (var i = 0; i < broadcastAddress.Length; i++)
        broadcastAddress[i] = (byte)(addressBytes[i] & subnetMaskBytes[i]);
      return new IPAddress(broadcastAddress);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsValidMask(this IPAddress address, IPAddress mask) => mask.Equals(IPAddress.None) || (address.GetAddressBytes().Length == mask.GetAddressBytes().Length);
    /// <summary>
    /// Builds an IPv4 mask from a prefix length between 2 and 31. For 20, bytes 0 and 1 are full,
    /// byte 2 gets four ones (11110000 = 240) and byte 3 is zero, giving 255.255.240.0.
    /// </summary>
    public static IPAddress MaskByBits(int networkLength)
    {
      if ((networkLength < MIN_MASK_BITS) || (networkLength > MAX_MASK_BITS))
        throw new ArgumentException("Number of hosts is too large or too small for IPv4 (" + networkLength + ")", nameof(networkLength));

      var flags = new byte[4];
      for (var i = 0; i < 4; i++)
        if ((i * 8) + 8 <= networkLength)
          flags[i] = 255;
        else
          if ((i * 8) > networkLength)
          flags[i] = 0;
        else
        {
          var onesCount = networkLength - (i * 8);
          var binaryMask = string.Empty.PadLeft(onesCount, '1').PadRight(8, '0');
          flags[i] = Convert.ToByte(binaryMask, 2);
        }
      return new IPAddress(flags);
    }
    /// <summary>
    /// Equal addresses short-circuit to true before any masking; otherwise both sides are reduced
    /// to their network address and compared.
    /// </summary>
    public static bool IsInsideNetwork(this IPAddress addr, IPAddress network, IPAddress subnetMask) => addr.Equals(network) || (network.GetNetworkAddress(subnetMask).Equals(addr.GetNetworkAddress(subnetMask)));
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsSubnet(this string address) => address.IndexOf('/') > 0;
    public static AddressWithSubnet ParseSubnet(this string address)
    {
      if (string.IsNullOrWhiteSpace(address)) return null;
      if (!address.IsSubnet())
      {
        return (IPAddress.TryParse(address, out var a)) ? new AddressWithSubnet(a) : null;
      }
      var slashIdx = address.IndexOf('/');
      if (slashIdx < 0 || !IPAddress.TryParse(address.Substring(0, slashIdx), out var netAddr)) return null;
      var subMask = parseMask(address.Substring(slashIdx + 1));
      if (subMask == null) return null;
      // A mask of the wrong length makes the whole entry null rather than throwing.
      return netAddr.IsValidMask(subMask) ? new AddressWithSubnet(netAddr, subMask) : null;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IPAddress parseMask(string maskString)
    {
      // A suffix that parses as an integer is a prefix length; out-of-range values return null
      // here instead of reaching MaskByBits, which would throw.
      if (int.TryParse(maskString, out var bits))
      {
        if (bits < MIN_MASK_BITS || bits > MAX_MASK_BITS) return null;
        return MaskByBits(bits);
      }
      return IPAddress.TryParse(maskString, out var bm) ? bm : null;
    }
    public static AddressWithSubnet[] ParseSubnets(this string source)
    {
      if (string.IsNullOrWhiteSpace(source)) return new AddressWithSubnet[0];
      // Splits on semicolons, commas and spaces and drops entries that fail to parse, so the
      // result can be shorter than the list.
      return source.Split(ADDRESS_BASE_SPLITTERS, StringSplitOptions.RemoveEmptyEntries)
        .Select(p => (p.Trim()).ParseSubnet())
        .Where(p => p != null)
        .ToArray();
    }
  }

  public class AddressWithSubnet
  {
    public readonly IPAddress Address;
    public readonly IPAddress Subnet;
    /// <summary>
    /// A subnet equal to IPv4 None or IPv6None marks a single address; the one-argument constructor
    /// sets it that way.
    /// </summary>
    public bool SingleIP => Subnet.Equals(IPAddress.IPv6None) || Subnet.Equals(IPAddress.None);
    public AddressWithSubnet(IPAddress address, IPAddress subnet)
    {
      Address = address;
      Subnet = subnet;
    }
    public AddressWithSubnet(IPAddress address)
    {
      Address = address;
      Subnet = (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) ? IPAddress.None : IPAddress.IPv6None;
    }
    /// <summary>
    /// An address of another family is rejected before any masking is attempted.
    /// </summary>
    public bool InsideNetwork(IPAddress ip) => (Address.AddressFamily == ip.AddressFamily) && ((SingleIP && Address.Equals(ip)) || ip.IsInsideNetwork(Address, Subnet));
    public override bool Equals(object obj) => (obj is AddressWithSubnet s) && Equals(Address, s.Address) && Equals(Subnet, s.Subnet);
    public override int GetHashCode() => Address.GetHashCode() ^ Subnet.GetHashCode();
    public override string ToString() => SingleIP ? Address.ToString() : $"{Address}/{Subnet}";
  }
}
