/*
 * Wires the inherited GenericService operations to Rol by passing IRolRepository to the base
 * constructor. The same repository and an IMapper are also stored in fields.
 */
using BusinessLayer.Generico;
using Domain;
using AutoMapper;
using DataLayer;

namespace BusinessLayer;

public class RolService : GenericService<Rol>, IRolService
{
    private readonly IRolRepository _rolRepository;
    private readonly IMapper _mapper;
    public RolService(IRolRepository rolRepository,
        IMapper mapper) : base(rolRepository)
    {
        _rolRepository = rolRepository;
        _mapper = mapper;
    }
}
