using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace ConfigurationManagementClient.Utils
{
    public static class IpValidator
    {
        /// <summary>
        /// A sum of failed checks rather than a bool, so one entry can add more than one; any
        /// exception, including a null input, adds one and stops the count.
        /// </summary>
        public static int SecurityIpRules(string valueIp)
        {
            int retValue = 0;

            try
            {
                string ValidateIpRegx = "^(\\d{1,3})\\.(\\d{1,3})\\.(\\d{1,3})\\.(\\d{1,3})$";
                string ValidateMarkRegx = "^[0-9\\s,.-]*$";

                // Splitting on both separators gives every bare address, range ends included, for
                // the per-address loop at the end.
                string[] arrayIps = valueIp.Trim().Split(new char[] { ',', '-' });

                string[] arrayValueIps = valueIp.Split(new char[] { ',' });

                if (arrayIps.Count() > 0 && Regex.IsMatch(valueIp.Trim(), ValidateMarkRegx))
                {
                    if (arrayIps.Where(p => p.Trim() == "").Count() == 0)
                    {
                        foreach (var ip in arrayValueIps)
                        {
                            string ipItem = ip.Trim();
                            if (ipItem.Trim().Contains("-"))
                            {
                                string[] rangeEnds = ipItem.Trim().Split(new char[] { '-' });
                                // "a-b-c" has three ends and adds one. Equal ends also fail,
                                // because the comparison is strictly less-than.
                                if (rangeEnds.Count() == 2)
                                {
                                    if (!(ValiateInverseIp(rangeEnds[0], rangeEnds[1])))
                                    {
                                        retValue++;
                                    }
                                }
                                else
                                {
                                    retValue++;
                                }
                            }
                        }

                        foreach (var ip in arrayIps)
                        {
                            // The regex fixes the four dotted parts, and TryParse rejects text
                            // that still isn't an address.
                            if (!Regex.IsMatch(ip.Trim(), ValidateIpRegx) || !IPAddress.TryParse(ip.Trim(), out _))
                            {
                                retValue++;
                            }
                        }

                    }
                    else
                    {
                        retValue++;
                    }
                }
                else
                {
                    retValue++;
                }
            }
            catch (Exception)
            {
                retValue++;
            }
            return retValue;
        }

        /// <summary>
        /// Parse throws on bad input; SecurityIpRules catches it and counts it.
        /// </summary>
        public static bool ValiateInverseIp(string ip1, string ip2)
        {
            IPAddress ip1Data = IPAddress.Parse(ip1);
            IPAddress ip2Data = IPAddress.Parse(ip2);

            byte[] ip1DataBytes = ip1Data.GetAddressBytes();
            byte[] ip2DataBytes = ip2Data.GetAddressBytes();

            long ip1DataLong = IpToLong(ip1DataBytes);
            long ip2DataLong = IpToLong(ip2DataBytes);


            return ip1DataLong < ip2DataLong;
        }

        private static long IpToLong(byte[] ipBytes)
        {
            long result = 0;
            foreach (var b in ipBytes)
            {
                result <<= 8;
                result |= b;
            }

            return result;
        }

    }
}
